/*
 * Handles the server's answer to a legion member position change, read as an SCLegionPostSetBack
 * packet. Success notifies the change-position popup, and any non-None code becomes a floating
 * error tip.
 */
using System.IO;
using Network;
using Common;
using Common.Utils;
using Config;
using Data;
using Scene;
using UILogic;
using Logic;
using packet;

namespace Network.Handler
{
    public class SCLegionChangePosBackHandler : HandlerBase
    {
        private packet.SCLegionPostSetBack m_packet;

        public SCLegionChangePosBackHandler()
        {

        }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new packet.SCLegionPostSetBack();
            MessageHandler.Deserialize<packet.SCLegionPostSetBack>(stream, m_packet);
        }

        public override void Process()
        {
            if ((uint)m_packet.Code == (uint)Network.ErrorCode.None)
            {
                Singleton<PopupManager>.Instance.ChangeMemberPosPopup.ChangePosSuccess();
            }
            else
            {
                // The error tip uses the packet's own message ID rather than one matching this
                // handler's class name.
                FlyTips.ShowErrorCode(MsgID.SCLegionPostSetBack, (uint)m_packet.Code);
            }
        }
    }
}
