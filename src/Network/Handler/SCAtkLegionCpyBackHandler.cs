/*
 * Handles the reply to an attack request. After Deserialize, Process on code 0 counts the attack,
 * refreshes the instance list and the embattle screen, and saves the troop setup locally. Any
 * other code shows an error tip.
 */
using packet;
using System.IO;
using UILogic;
using Data;

namespace Network.Handler
{
    public class SCAtkLegionCpyBackHandler : HandlerBase
    {
        SCAtkLegionCpyBack m_packet;

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCAtkLegionCpyBack();
            MessageHandler.Deserialize(stream, m_packet);
        }

        public override void Process()
        {
            uint code = (uint)m_packet.Code;
            if (code == 0)
            {
                // The client raises the attack count by one only once the server has accepted the
                // attack.
                Common.Singleton<RoleGuildData>.Instance.InstanceData.AttackNum += 1;
                Common.Singleton<UIManager>.Instance.InstanceListUI.InstanceDataChange();
                Common.Singleton<UIManager>.Instance.NewEmbattleUI.AttackBack();
                SaveEmbattle.Instance.SaveTroopsDataToLocal();
            }
            else
            {
                FlyTips.ShowErrorCode(MsgID.SCAtkLegionCpyBack, code);
            }
        }
    }
}
