/*
 * Handles the reply to speeding up equipment production. On success the device workshop UI is told
 * the speed-up worked; otherwise an error tip is shown. No queue data is changed here.
 */
using System.IO;
using Common;
using packet;
using UILogic;

namespace Network.Handler
{
    public class SCProEquipQuickBackHandler : HandlerBase
    {
        private SCProEquipQuickBack m_packet;

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCProEquipQuickBack();
            MessageHandler.Deserialize(stream, m_packet);
        }

        public override void Process()
        {
            if (m_packet.Code == 0)
            {
                Singleton<UIManager>.Instance.DeviceWorkshopUI.QuickenProducePropSuccess();
            }
            else
            {
                FlyTips.ShowErrorCode(MsgID.SCProEquipQuickBack, (uint)m_packet.Code);
            }
        }
    }
}
