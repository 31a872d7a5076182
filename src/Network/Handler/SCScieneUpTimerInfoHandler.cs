/*
 * Replaces the role's science queue with the server's list of queued entries. Process fetches the
 * list owned by the queue data, empties it and adds one entry per packet item. Each entry copies
 * the ID, full time, remaining time and state.
 */
using System.Collections.Generic;
using System.IO;
using Network;
using packet;
using Common;

namespace Network.Handler
{
    public class SCScieneUpTimerInfoHandler : HandlerBase
    {
        private SCScieneUpTimerInfo m_packet;

        public SCScieneUpTimerInfoHandler()
            : base()
        { }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCScieneUpTimerInfo();
            MessageHandler.Deserialize<SCScieneUpTimerInfo>(stream, m_packet);
        }

        public override void Process()
        {
            Data.RoleQueuesData data = Singleton<Data.RoleQueuesData>.Instance;
            List<Data.ScienceQueueData> listDatas = data.GetScienceList();

            // The list is cleared first, so a repeated message replaces the entries.
            listDatas.Clear();
            // An empty ScienceQueue leaves the list empty. Two params give exactly two entries, in
            // packet order.
            foreach (SCScieneUpTimerInfo.ScieneParam param in m_packet.ScienceQueue) {
                Data.ScienceQueueData info = new Data.ScienceQueueData();
                info.Id = param.Id;
                info.AllTime = param.AllTime;
                info.SurplusTime = param.SurplusTime;
                info.State = (Data.ScienceState)param.State;
                listDatas.Add(info);
            }
        }
    }
}
