/*
 * Handles the reply to a recall request. After Deserialize, Process does nothing on code 0 and
 * otherwise shows an error tip for this message ID and code.
 */
using packet;
using System.IO;
using UILogic;

namespace Network.Handler
{
    public class SCActionReturnBackHandler : HandlerBase
    {
        SCActionReturnBack m_packet;
        
        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCActionReturnBack();
            MessageHandler.Deserialize(stream, m_packet);
        }

        public override void Process()
        {
            if (m_packet.Code == 0)
            {

            }
            else
            {
                FlyTips.ShowErrorCode(MsgID.SCActionReturnBack, (uint)m_packet.Code);
            }
        }
    }
}
