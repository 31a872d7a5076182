/*
 * Handles the server's reply to sharing a legion-fight report in chat. A Code of ErrorCode.None
 * calls SendReportSuccess on the send-report popup with the packet's Index. Any other code shows a
 * floating error tip under this message ID.
 */
using System;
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
    public class SCLegionFightChatBackHandler : HandlerBase
    {
        private packet.SCLegionFightChatBack m_packet;

        public SCLegionFightChatBackHandler()
        {

        }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new packet.SCLegionFightChatBack();
            MessageHandler.Deserialize<packet.SCLegionFightChatBack>(stream, m_packet);
        }

        public override void Process()
        {
            if ((uint)m_packet.Code == (uint)Network.ErrorCode.None)
            {
                // Index is the only packet value besides Code that this handler reads.
                Singleton<PopupManager>.Instance.SendLegionReportPopup.SendReportSuccess(m_packet.Index);
            }
            else
            {
                FlyTips.ShowErrorCode(MsgID.SCLegionFightChatBack, (uint)m_packet.Code);
            }
        }
    }
}
