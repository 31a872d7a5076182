/*
 * Handles the server's reply to a legion promotion request. Success calls PromoteViceDoyenSuccess
 * on the member-settings popup, and any other code is shown as a floating error tip under
 * SCLegionPromotionBack.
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
    public class SCLegionPromotionBackHandler : HandlerBase
    {
        private packet.SCLegionPromotionBack m_packet;

        public SCLegionPromotionBackHandler()
        {

        }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new packet.SCLegionPromotionBack();
            MessageHandler.Deserialize<packet.SCLegionPromotionBack>(stream, m_packet);
        }

        public override void Process()
        {
            // No role data is changed here; only the popup is told of a success.
            if ((uint)m_packet.Code == (uint)Network.ErrorCode.None)
            {
                Singleton<PopupManager>.Instance.MemberSetPopup.PromoteViceDoyenSuccess();
            }
            else
            {
                FlyTips.ShowErrorCode(MsgID.SCLegionPromotionBack, (uint)m_packet.Code);
            }
        }
    }
}
