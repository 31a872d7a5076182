/*
 * Starts a science entry that already sits in the role's queue, using the server's begin message.
 * Process looks the entry up by ID, sets both full and remaining time to AllTime, marks it Doing
 * and hands it to the science center UI.
 */
using System.IO;
using Network;
using packet;
using Common;

namespace Network.Handler
{
    public class SCScienceUpBeginHandler : HandlerBase
    {
        private SCScienceUpBegin m_packet;

        public SCScienceUpBeginHandler()
            : base()
        { }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCScienceUpBegin();
            MessageHandler.Deserialize<SCScienceUpBegin>(stream, m_packet);
        }

        public override void Process()
        {
            Data.ScienceQueueData data = Singleton<Data.RoleQueuesData>.Instance.GetScienceData(m_packet.ID);
            data.AllTime = m_packet.AllTime;
            data.SurplusTime = m_packet.AllTime;
            // The state comes from this line, not from the packet.
            data.State = Data.ScienceState.Doing;
            Singleton<UILogic.UIManager>.Instance.ScienceCenterUI.BeginWaitQueueResearch(data);
        }
    }
}
