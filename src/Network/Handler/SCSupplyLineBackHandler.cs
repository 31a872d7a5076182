/*
 * Handles the reply to attacking a supply line. On success, the new embattle UI gets its attack
 * callback and the current troop layout is saved locally through SaveEmbattle. Any other code
 * shows an error tip and saves nothing.
 */
using System.IO;
using Network;
using packet;
using Common;
using Config;

namespace Network.Handler
{
    public class SCSupplyLineBackHandler : HandlerBase
    {
        private SCSupplyLineBack m_packet;

        public SCSupplyLineBackHandler()
            : base()
        { }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCSupplyLineBack();
            MessageHandler.Deserialize<SCSupplyLineBack>(stream, m_packet);
        }

        public override void Process()
        {
            if (m_packet.Code == SCSupplyLineBack.ErrorCode.Success) {
                Singleton<UILogic.UIManager>.Instance.NewEmbattleUI.AttackBack();
                UILogic.SaveEmbattle.Instance.SaveTroopsDataToLocal();
            }
            else {
                UILogic.FlyTips.ShowErrorCode(MsgID.SCSupplyLineBack, (uint)m_packet.Code);
            }
        }
    }
}
