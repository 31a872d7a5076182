/*
 * Handles the reply to starting equipment production. On success a new queue entry is appended to
 * the role's production list, the device workshop UI is told, and the produce sound plays.
 * Otherwise an error tip is shown.
 */
using System.Collections.Generic;
using System.IO;
using Common;
using Data;
using packet;
using UI;
using UILogic;

namespace Network.Handler
{
    public class SCProEquipBackHandler : HandlerBase
    {
        private SCProEquipBack m_packet;

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCProEquipBack();
            MessageHandler.Deserialize(stream, m_packet);
        }

        public override void Process()
        {
            if (m_packet.Code == 0)
            {
                List<QueueData> list = Singleton<RoleQueuesData>.Instance.GetCreatePropList();
                QueueData data = new QueueData();
                data.Id = m_packet.Idx;
                data.Count = m_packet.Cnt;
                data.Index = m_packet.ProIdx;
                // For a newly queued job the full time equals the remaining time, so both come
                // from SurplusTime. For example, a 300-second job starts with AllTime 300 and
                // SurplusTime 300.
                data.AllTime = m_packet.SurplusTime;
                data.SurplusTime = m_packet.SurplusTime;
                // The packet's numeric state is cast straight to ProduceState, so the server's
                // numbers must match the enum values.
                data.State = (ProduceState)m_packet.State;
                list.Add(data);

                Singleton<UIManager>.Instance.DeviceWorkshopUI.ProducePropBack(data);

                Singleton<SoundManager>.Instance.PlayProduceVoice();
            }
            else
            {
                FlyTips.ShowErrorCode(MsgID.SCProEquipBack, (uint)m_packet.Code);
            }
        }
    }
}
