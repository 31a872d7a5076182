/*
 * Starts a queued production job that was waiting. The entry for the packet's index is set to
 * Doing, with both full and remaining time set to the packet's seconds. The device workshop UI
 * then begins showing its production.
 */
using System.IO;
using Common;
using Data;
using packet;
using UI;
using UILogic;

namespace Network.Handler
{
    public class SCProEquipTimerWaitToBeginHandler : HandlerBase
    {
        private SCProEquipTimerWaitToBegin m_packet;

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCProEquipTimerWaitToBegin();
            MessageHandler.Deserialize(stream, m_packet);
        }

        public override void Process()
        {
            QueueData data = Singleton<RoleQueuesData>.Instance.GetProductionPropData(m_packet.Idx);
            data.State = ProduceState.Doing;
            // Both times are reset so progress starts from the beginning. With 120 seconds, the
            // job shows 120 of 120 left.
            data.AllTime = m_packet.Seconds;
            data.SurplusTime = m_packet.Seconds;

            Singleton<UIManager>.Instance.DeviceWorkshopUI.BeginWaitQueueProduce(m_packet.Idx);
        }
    }
}
