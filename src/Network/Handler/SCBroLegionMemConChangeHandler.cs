/*
 * Reads this guild member broadcast into m_packet, but Process has an empty body, so receiving the
 * message changes no stored data and no UI.
 */
using System.IO;

using packet;
using Common;
using UILogic;
using Data;

namespace Network.Handler
{
    public class SCBroLegionMemConChangeHandler : HandlerBase
    {
        private SCBroLegionMemConChange m_packet = null;
        public SCBroLegionMemConChangeHandler() : base() { }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCBroLegionMemConChange();
            MessageHandler.Deserialize<SCBroLegionMemConChange>(stream, m_packet);
        }

        // 处理协议 
        public override void Process()
        {
        }
    }
}
