/*
 * Handles the reply to returning a defense troop. Only a failure code has an effect, shown as an
 * error tip for this message ID. A success code changes no data or UI here.
 */
using System.IO;
using Network;
using packet;

namespace Network.Handler
{
    public class SCToDefenseTroopReturnBackHandler : HandlerBase
    {
        private SCToDefenseTroopReturnBack m_packet;

        public SCToDefenseTroopReturnBackHandler()
            : base()
        { }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCToDefenseTroopReturnBack();
            MessageHandler.Deserialize<SCToDefenseTroopReturnBack>(stream, m_packet);
        }

        public override void Process()
        {
            if (m_packet.Code != SCToDefenseTroopReturnBack.Operation.OPERATION_SUCCESS) {
                UILogic.FlyTips.ShowErrorCode(MsgID.SCToDefenseTroopReturnBack, (uint)m_packet.Code);
            }
        }
    }
}
