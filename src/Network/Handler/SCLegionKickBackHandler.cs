/*
 * Handles the server's reply to a legion kick request. Success calls KickOutGuildSuccess on the
 * member-settings popup, and any other code becomes a floating error tip under SCLegionKickBack.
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
    public class SCLegionKickBackHandler : HandlerBase
    {
        private packet.SCLegionKickBack m_packet;

        public SCLegionKickBackHandler()
        {

        }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new packet.SCLegionKickBack();
            MessageHandler.Deserialize<packet.SCLegionKickBack>(stream, m_packet);
        }

        public override void Process()
        {
            // Only Code is read from the packet.
            if ((uint)m_packet.Code == (uint)Network.ErrorCode.None)
            {
                Singleton<PopupManager>.Instance.MemberSetPopup.KickOutGuildSuccess();
            }
            else
            {
                FlyTips.ShowErrorCode(MsgID.SCLegionKickBack, (uint)m_packet.Code);
            }
        }
    }
}
