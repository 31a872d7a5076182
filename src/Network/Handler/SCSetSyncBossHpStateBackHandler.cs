/*
 * Handles the reply to setting the boss HP sync state by passing the packet's total and current HP
 * to the boss war UI. No result code is checked before the UI call.
 */
using System.IO;
using Network;
using packet;
using Common;

namespace Network.Handler
{
    public class SCSetSyncBossHpStateBackHandler : HandlerBase
    {
        private SCSetSyncBossHpStateBack m_packet;

        public SCSetSyncBossHpStateBackHandler()
            : base()
        { }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCSetSyncBossHpStateBack();
            MessageHandler.Deserialize<SCSetSyncBossHpStateBack>(stream, m_packet);
        }

        public override void Process()
        {
            Singleton<UILogic.UIManager>.Instance.BossWarUI.SyncBossHP(m_packet.TotalHp, m_packet.CurHp);
        }
    }
}
