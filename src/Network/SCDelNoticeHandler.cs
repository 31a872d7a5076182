/*
 * Drops the notice whose Idx the server names from RoleNoticeData, then has the activity notice UI
 * refill its notice info. Process reads m_packet, so Deserialize must run first.
 */
using System.IO;
using Common;
using Data;
using Scene;
using DataTable;
using UILogic;

namespace Network
{
    namespace Handler
    {
        public class SCDelNoticeHandler : HandlerBase
        {
            private packet.SCDelNotice m_packet = null;

            public SCDelNoticeHandler()
            {
            }

            public override void Deserialize(MemoryStream stream)
            {
                m_packet = new packet.SCDelNotice();
                MessageHandler.Deserialize(stream, m_packet);
            }

            public override void Process()
            {
                Singleton<RoleNoticeData>.Instance.RemoveNoticeBaseData(m_packet.Idx);
                Singleton<UIManager>.Instance.ActivityNoticeUI.RefillNoticeInfo();
            }
        }
    }
}
