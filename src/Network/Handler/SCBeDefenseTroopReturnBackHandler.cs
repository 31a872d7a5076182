/*
 * Reacts to the reply for a troop return-back request by showing a FlyTips error with the code
 * whenever it is not SUCCESS, and does nothing on success.
 */
using System.IO;
using packet;
using Common;
using UILogic;

namespace Network.Handler
{
    public class SCBeDefenseTroopReturnBackHandler : HandlerBase
    {
        private SCBeDefenseTroopReturnBack m_packet = null;

        public SCBeDefenseTroopReturnBackHandler()
            : base()
        { }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCBeDefenseTroopReturnBack();
            MessageHandler.Deserialize<SCBeDefenseTroopReturnBack>(stream, m_packet);
        }

        public override void Process()
        {
            if (m_packet.Code != ProtoErrorCode.SUCCESS)
            {
                // The enum code is cast to uint and passed together with this message's MsgID.
                FlyTips.ShowErrorCode(MsgID.SCBeDefenseTroopReturnBack, (uint)m_packet.Code);
            }
        }
    }
}
