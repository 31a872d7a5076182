/*
 * Handles the server's reply to a resign-vice request. Success calls DismissViceDoyenSuccess on
 * the member-settings popup, and any other code shows a floating error tip under
 * SCLegionResignViceBack.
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
    public class SCLegionResignViceBackHandler : HandlerBase
    {
        private packet.SCLegionResignViceBack m_packet;

        public SCLegionResignViceBackHandler()
        {

        }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new packet.SCLegionResignViceBack();
            MessageHandler.Deserialize<packet.SCLegionResignViceBack>(stream, m_packet);
        }

        public override void Process()
        {
            // Only Code is read; the popup handles whatever follows a success.
            if ((uint)m_packet.Code == (uint)Network.ErrorCode.None)
            {
                Singleton<PopupManager>.Instance.MemberSetPopup.DismissViceDoyenSuccess();
            }
            else
            {
                FlyTips.ShowErrorCode(MsgID.SCLegionResignViceBack, (uint)m_packet.Code);
            }
        }
    }
}
