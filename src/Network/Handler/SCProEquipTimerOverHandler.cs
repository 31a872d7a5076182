/*
 * Marks an equipment production job as finished. The queue data and the device workshop UI are
 * both updated for the packet's index, and the production-complete sound plays.
 */
using System.IO;
using Common;
using Data;
using packet;
using UI;
using UILogic;

namespace Network.Handler
{
    public class SCProEquipTimerOverHandler : HandlerBase
    {
        private SCProEquipTimerOver m_packet;

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCProEquipTimerOver();
            MessageHandler.Deserialize(stream, m_packet);
        }

        public override void Process()
        {
            Singleton<RoleQueuesData>.Instance.ProducePropSuccess(m_packet.Idx);
            Singleton<UIManager>.Instance.DeviceWorkshopUI.ProducePropSuccess(m_packet.Idx);

            Singleton<SoundManager>.Instance.PlayProduceCompleteVoice();
        }
    }
}
