/*
 * Loads the refit queue from a server snapshot. Each PBQueueParam in RefitQueue becomes a new
 * ProductionTankData, which is appended to the refit list of RoleQueuesData.
 */
using System;
using System.IO;
using Data;
using ProtoBuf;

namespace Network.Handler
{
    public class SCTroopRefTimerInfoHandler : HandlerBase
    {
        private packet.SCTroopRefTimerInfo m_packet;

        public SCTroopRefTimerInfoHandler()
        {
        }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new packet.SCTroopRefTimerInfo();
            MessageHandler.Deserialize(stream, m_packet);
        }

        public override void Process()
        {
            System.Collections.Generic.List<Data.ProductionTankData> queue = Common.Singleton<Data.RoleQueuesData>.Instance.GetRefitList();

            // Entries are added to whatever the list already holds; an empty RefitQueue leaves the
            // list unchanged.
            foreach (packet.PBQueueParam pbData in m_packet.RefitQueue)
            {
                Data.ProductionTankData tankData = new Data.ProductionTankData();
                tankData.QData.Id = pbData.Id;
                tankData.QData.Count = pbData.Count;
                tankData.QData.Index = pbData.Index;
                tankData.QData.SurplusTime = pbData.SurplusTime;
                tankData.QData.AllTime = pbData.AllTime;
                tankData.QData.State = (Data.ProduceState)pbData.State;
                queue.Add(tankData);
            }
        }
    }
}
