/*
 * Handles the reply to cancelling an equipment production job. On success the job with the
 * packet's index is removed from both the queue data and the device workshop UI. Otherwise an
 * error tip is shown.
 */
using System.IO;
using Common;
using Data;
using packet;
using UI;
using UILogic;

namespace Network.Handler
{
    public class SCProEquipCancelBackHandler : HandlerBase
    {
        private SCProEquipCancelBack m_packet;

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCProEquipCancelBack();
            MessageHandler.Deserialize(stream, m_packet);
        }

        public override void Process()
        {
            if (m_packet.Code == 0)
            {
                // Data and UI are updated with the same index so they stay in step.
                Singleton<RoleQueuesData>.Instance.RemoveProductionPropData(m_packet.Idx);
                Singleton<UIManager>.Instance.DeviceWorkshopUI.CancelProducePropBack(m_packet.Idx);
            }
            else
            {
                FlyTips.ShowErrorCode(MsgID.SCProEquipCancelBack, (uint)m_packet.Code);
            }
        }
    }
}
