/*
 * Loads both production queues from a server snapshot. Each PBQueueParam in ProductionQueue1 or
 * ProductionQueue2 becomes a new ProductionTankData. Its id, count, queue index, total time,
 * remaining time and state are copied, and it is appended to list 1 or list 2 of RoleQueuesData.
 */
using System;
using System.IO;
using Data;
using ProtoBuf;

namespace Network.Handler
{
    public class SCTroopProTimerInfoHandler : HandlerBase
    {
        private packet.SCTroopProTimerInfo m_packet;

        public SCTroopProTimerInfoHandler()
        {
        }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new packet.SCTroopProTimerInfo();
            MessageHandler.Deserialize(stream, m_packet);
        }

        public override void Process()
        {
            // Entries are appended, not replaced, so existing entries stay; receiving the same
            // snapshot twice adds each entry twice.
            System.Collections.Generic.List<Data.ProductionTankData> queue = Common.Singleton<Data.RoleQueuesData>.Instance.GetProductionList1();

            foreach (packet.PBQueueParam pbData in m_packet.ProductionQueue1)
            {
                Data.ProductionTankData tankData = new ProductionTankData();
                tankData.QData.Id = pbData.Id;
                tankData.QData.Count = pbData.Count;
                tankData.QData.Index = pbData.Index;
                tankData.QData.AllTime = pbData.AllTime;
                tankData.QData.SurplusTime = pbData.SurplusTime;
                // The wire state is cast straight to ProduceState, so its numbers must line up
                // with that enum's values.
                tankData.QData.State = (ProduceState)pbData.State;
                queue.Add(tankData);

            }
            System.Collections.Generic.List<Data.ProductionTankData> queue2 = Common.Singleton<Data.RoleQueuesData>.Instance.GetProductionList2();
            foreach (packet.PBQueueParam pbData in m_packet.ProductionQueue2)
            {
                ProductionTankData tankData = new ProductionTankData();
                tankData.QData.Id = pbData.Id;
                tankData.QData.Count = pbData.Count;
                tankData.QData.Index = pbData.Index;
                tankData.QData.AllTime = pbData.AllTime;
                tankData.QData.SurplusTime = pbData.SurplusTime;
                tankData.QData.State = (ProduceState)pbData.State;
                queue2.Add(tankData);
            }
        }
    }
}
