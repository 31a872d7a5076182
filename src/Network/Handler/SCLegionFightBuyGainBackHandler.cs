/*
 * Handles the server's reply to buying a legion-fight gain. On success, the army-war buff popup
 * receives the packet's Idx and Lvl through UpBuffSuccess; otherwise the error code is shown as a
 * floating tip under this message ID.
 */
using System.IO;
using Network;
using Common;
using Common.Utils;
using Config;
using Data;
using Scene;
using UILogic;
using packet;

namespace Network.Handler
{
    public class SCLegionFightBuyGainBackHandler : HandlerBase
    {
        private packet.SCLegionFightBuyGainBack m_packet;

        public SCLegionFightBuyGainBackHandler()
        {

        }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new packet.SCLegionFightBuyGainBack();
            MessageHandler.Deserialize<packet.SCLegionFightBuyGainBack>(stream, m_packet);
        }

        public override void Process()
        {
            if ((uint)m_packet.Code == (uint)Network.ErrorCode.None)
            {
                // Idx and Lvl come straight from the packet, with no range check in this handler.
                Singleton<PopupManager>.Instance.ArmyWarBuffPopup.UpBuffSuccess(m_packet.Idx, m_packet.Lvl);
            }
            else
            {
                FlyTips.ShowErrorCode(MsgID.SCLegionFightBuyGainBack, (uint)m_packet.Code);
            }
        }
    }
}
