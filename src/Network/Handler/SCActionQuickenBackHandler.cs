/*
 * Handles the reply to a speed-up request. After Deserialize, Process does nothing on code 0 and
 * otherwise shows an error tip keyed by this message ID and the code.
 */
using packet;
using System.IO;
using UILogic;

namespace Network.Handler
{
    public class SCActionQuickenBackHandler : HandlerBase
    {
        SCActionQuickenBack m_packet;

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCActionQuickenBack();
            MessageHandler.Deserialize(stream, m_packet);
        }

        public override void Process()
        {
            if (m_packet.Code == 0)
            {
                
            }
            else
            {
                FlyTips.ShowErrorCode((MsgID.SCActionQuickenBack), (uint)m_packet.Code);
            }
            
        }
    }
}
