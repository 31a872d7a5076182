/*
 * Handles a waiting production entry starting: it finds the entry by the packet's index, marks it
 * Doing and tells the production UI.
 */
using System;
using System.IO;
using Common;
using Data;
using ProtoBuf;
using UILogic;

namespace Network.Handler
{
    public class SCTroopsProduceBeginHandler : HandlerBase
    {
        private packet.SCTroopsProduceBegin m_packet;

        public SCTroopsProduceBeginHandler()
        {
        }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new packet.SCTroopsProduceBegin();
            MessageHandler.Deserialize(stream, m_packet);
        }

        public override void Process()
        {
            // No null check follows, so the entry must already be in the production queues.
            ProductionTankData data = Common.Singleton<RoleQueuesData>.Instance.GetProduceTankData(m_packet.Index);
            data.QData.State = ProduceState.Doing;

            Singleton<UIManager>.Instance.ProduceTanksUI.BeginWaitQueueProduce(m_packet.Index);
        }
    }
}
