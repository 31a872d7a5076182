/*
 * Handles the reply to a practice fight request. Only a Code other than ErrorCode.None is acted
 * on, shown as a floating error tip under SCMEFightBack; success does nothing here. Process reads
 * the packet that Deserialize stored, so the two must run in that order.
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
    public class SCMEFightBackHandler : HandlerBase
    {
        private packet.SCMEFightBack m_packet;

        public SCMEFightBackHandler()
        {

        }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new packet.SCMEFightBack();
            MessageHandler.Deserialize<packet.SCMEFightBack>(stream, m_packet);
        }

        public override void Process()
        {
            if ((uint)m_packet.Code != (uint)Network.ErrorCode.None)
            {
                FlyTips.ShowErrorCode(MsgID.SCMEFightBack, (uint)m_packet.Code);
            }
        }
    }
}
