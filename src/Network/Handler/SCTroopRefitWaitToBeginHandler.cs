/*
 * Handles a waiting refit entry starting: it finds the refit entry by Idx, marks it Doing, sets
 * its total time and tells the production UI.
 */
using System.IO;
using Common;
using Data;
using LuaScript;
using ProtoBuf;
using UILogic;

namespace Network.Handler
{
    public class SCTroopRefitWaitToBeginHandler : HandlerBase
    {
        private packet.SCTroopRefitWaitToBegin m_packet;

        public SCTroopRefitWaitToBeginHandler()
        {
        }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new packet.SCTroopRefitWaitToBegin();
            MessageHandler.Deserialize(stream, m_packet);
        }

        public override void Process()
        {
            // The result is used without a null check, so the entry must already be in the refit
            // list.
            ProductionTankData data = Common.Singleton<Data.RoleQueuesData>.Instance.GetRefitTankData(m_packet.Idx);
            data.QData.State = ProduceState.Doing;
            data.QData.AllTime = m_packet.AllTime;

            Singleton<UIManager>.Instance.ProduceTanksUI.BeginWaitQueueRefit(m_packet.Idx, m_packet.AllTime);
        }
    }
}
