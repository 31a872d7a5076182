/*
 * Handles the reply to a part strengthen request by showing an error tip for any code other than
 * Success. A Success code leads to no action here.
 */
using System.IO;
using Network;
using packet;

namespace Network.Handler
{
    public class SCStrengPartBackHandler : HandlerBase
    {
        private SCStrengPartBack m_packet;

        public SCStrengPartBackHandler()
            : base()
        { }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCStrengPartBack();
            MessageHandler.Deserialize<SCStrengPartBack>(stream, m_packet);
        }

        public override void Process()
        {
            if (m_packet.Code != SCStrengPartBack.ErrorCode.Success) {
                UILogic.FlyTips.ShowErrorCode(MsgID.SCStrengPartBack, (uint)m_packet.Code);
            }
        }
    }
}
