/*
 * Applies the server's notice that a science upgrade has finished. Process removes the queue entry
 * under OldID and tells both the role's science data and the science center UI that OldID became
 * NewID. It then dispatches an upgrade-time-changed event.
 */
using System.IO;
using Network;
using packet;
using Common;

namespace Network.Handler
{
    public class SCScienceTimeOverHandler : HandlerBase
    {
        private SCScienceTimeOver m_packet;

        public SCScienceTimeOverHandler()
            : base()
        { }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCScienceTimeOver();
            MessageHandler.Deserialize<SCScienceTimeOver>(stream, m_packet);
        }

        public override void Process()
        {
            // The queue entry is looked up by OldID, the ID it was stored under before the
            // upgrade.
            Singleton<Data.RoleQueuesData>.Instance.RemoveScienceData(m_packet.OldID);
            Singleton<Data.RoleSciencesData>.Instance.UpScienceSuccess(m_packet.OldID, m_packet.NewID);
            Singleton<UILogic.UIManager>.Instance.ScienceCenterUI.ScienceUpSuccess(m_packet.OldID, m_packet.NewID);

            Singleton<UILogic.EventManager>.Instance.DispatchUpdateUpgradeTimeChanged();
        }
    }
}
