/*
 * Fills the role's production queue from the server's list of queued jobs.
 */
using System.Collections.Generic;
using System.IO;
using Common;
using Data;
using packet;

namespace Network.Handler
{
    public class SCProEquipTimerInfoHandler : HandlerBase
    {
        private SCProEquipTimerInfo m_packet;

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCProEquipTimerInfo();
            MessageHandler.Deserialize(stream, m_packet);
        }

        public override void Process()
        {
            List<QueueData> list = Singleton<RoleQueuesData>.Instance.GetCreatePropList();

            // Entries are appended without clearing the list first, so entries already in it stay
            // and the new ones follow them.
            foreach (PBProEquipInfo page in m_packet.ProQueue)
            {
                QueueData data = new QueueData();
                data.Id = page.Idx;
                data.Count = page.Cnt;
                data.Index = page.ProIdx;
                // Unlike a new job, an existing one can have different full and remaining times.
                // For example, AllTime 600 with SurplusTime 250 is a job that is partly done.
                data.AllTime = page.AllTime;
                data.SurplusTime = page.SurplusTime;
                data.State = (ProduceState)page.State;
                list.Add(data);
            }
        }
    }
}
