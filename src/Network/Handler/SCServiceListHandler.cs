/*
 * Reads an SCServiceList packet from the stream into a field. Process leaves all game state and UI
 * unchanged.
 */
using System.IO;
using Network;
using packet;

namespace Network.Handler
{
    public class SCServiceListHandler : HandlerBase
    {
        private SCServiceList m_packet;

        public SCServiceListHandler()
            : base()
        { }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCServiceList();
            MessageHandler.Deserialize<SCServiceList>(stream, m_packet);
        }

        public override void Process()
        {
        }
    }
}
