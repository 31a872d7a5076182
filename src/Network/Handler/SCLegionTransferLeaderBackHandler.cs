/*
 * Handles the server's reply to a legion leader transfer. On success, two popups are told: the
 * member-settings popup through DemiseDoyenSuccess and the change-position popup through
 * GuildLeaderChangeSuccess. Any other code shows a floating error tip.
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
    public class SCLegionTransferLeaderBackHandler : HandlerBase
    {
        private packet.SCLegionTransferLeaderBack m_packet;

        public SCLegionTransferLeaderBackHandler()
        {

        }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new packet.SCLegionTransferLeaderBack();
            MessageHandler.Deserialize<packet.SCLegionTransferLeaderBack>(stream, m_packet);
        }

        public override void Process()
        {
            if ((uint)m_packet.Code == (uint)Network.ErrorCode.None)
            {
                // Both popups are notified on every success, in this order.
                Singleton<PopupManager>.Instance.MemberSetPopup.DemiseDoyenSuccess();
                Singleton<PopupManager>.Instance.ChangeMemberPosPopup.GuildLeaderChangeSuccess();
            }
            else
            {
                FlyTips.ShowErrorCode(MsgID.SCLegionTransferLeaderBack, (uint)m_packet.Code);
            }
        }
    }
}
