/*
 * Applies boss HP updates from the server. For each entry in Params, in packet order, the boss war
 * UI is called with total HP, current HP, hurt and the Self value. An empty list makes no calls.
 */
using System.IO;
using Network;
using packet;
using Common;

namespace Network.Handler
{
    public class SCSyncBossHpHandler : HandlerBase
    {
        private SCSyncBossHp m_packet;

        public SCSyncBossHpHandler()
            : base()
        { }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCSyncBossHp();
            MessageHandler.Deserialize<SCSyncBossHp>(stream, m_packet);
        }

        public override void Process()
        {
            foreach (SCSyncBossHp.SyncParam param in m_packet.Params) {
                Singleton<UILogic.UIManager>.Instance.BossWarUI.SyncBossHP(param.TotalHp, param.CurHp, param.Hurt, param.Self);
            }
        }
    }
}
