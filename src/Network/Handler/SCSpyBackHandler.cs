/*
 * Handles the reply to a spy request by showing an error tip for any code other than Success. A
 * Success code leads to no action here.
 */
using System.IO;
using Network;
using packet;

namespace Network.Handler
{
    public class SCSpyBackHandler : HandlerBase
    {
        private SCSpyBack m_packet;

        public SCSpyBackHandler()
            : base()
        { }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCSpyBack();
            MessageHandler.Deserialize<SCSpyBack>(stream, m_packet);
        }

        public override void Process()
        {
            // The code and Success are both compared as uint, and the same value is passed to the
            // tip.
            uint code = (uint)m_packet.Code;
            if (code != (uint)SCSpyBack.ErrorCode.Success) {
                UILogic.FlyTips.ShowErrorCode(MsgID.SCSpyBack, code);
            }
        }
    }
}
