/*
 * Handles the server's reply to a science level-up request. Deserialize fills m_packet and Process
 * reads it, so Deserialize must run first. On success, Process builds a new queue entry from the
 * reply, stores it in the role's queue data, passes it to the science center UI and plays a sound.
 * Any other code is shown as an error tip for this message ID.
 */
using System.IO;
using Network;
using packet;
using Common;

namespace Network.Handler
{
    public class SCScienceLvlUpBackHandler : HandlerBase
    {
        private SCScienceLvlUpBack m_packet;

        public SCScienceLvlUpBackHandler()
            : base()
        { }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCScienceLvlUpBack();
            MessageHandler.Deserialize<SCScienceLvlUpBack>(stream, m_packet);
        }

        public override void Process()
        {
            if (m_packet.Code == SCScienceLvlUpBack.Operation.OPERATION_SUCCESS) {
                Data.ScienceQueueData data = new Data.ScienceQueueData();
                data.Id = m_packet.ID;
                data.AllTime = m_packet.AllTime;
                // Remaining time starts equal to the full duration. For example, AllTime 600 gives
                // SurplusTime 600.
                data.SurplusTime = m_packet.AllTime;
                data.State = (Data.ScienceState)m_packet.State;
                Singleton<Data.RoleQueuesData>.Instance.AddScienceData(data);
                Singleton<UILogic.UIManager>.Instance.ScienceCenterUI.ScienceUpBack(data);
                Singleton<SoundManager>.Instance.PlayNewTechnologyVoice();
            }
            else {
                UILogic.FlyTips.ShowErrorCode(MsgID.SCScienceLvlUpBack, (uint)m_packet.Code);
            }
        }
    }
}
