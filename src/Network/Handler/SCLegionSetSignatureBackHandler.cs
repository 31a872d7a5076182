/*
 * Handles the server's reply to setting a legion signature. ErrorCode.None calls
 * ModifySignatureSuccess on the member-settings popup, and any other code shows a floating error
 * tip under SCLegionSetSignatureBack.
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
    public class SCLegionSetSignatureBackHandler : HandlerBase
    {
        private packet.SCLegionSetSignatureBack m_packet;

        public SCLegionSetSignatureBackHandler()
        {

        }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new packet.SCLegionSetSignatureBack();
            MessageHandler.Deserialize<packet.SCLegionSetSignatureBack>(stream, m_packet);
        }

        public override void Process()
        {
            // This handler reads only Code from the packet and stores nothing itself.
            if ((uint)m_packet.Code == (uint)Network.ErrorCode.None)
            {
                Singleton<PopupManager>.Instance.MemberSetPopup.ModifySignatureSuccess();
            }
            else
            {
                FlyTips.ShowErrorCode(MsgID.SCLegionSetSignatureBack, (uint)m_packet.Code);
            }
        }
    }
}
