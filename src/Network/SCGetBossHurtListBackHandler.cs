/*
 * Forwards a boss damage ranking reply straight to the boss war UI. The packet's Rank and List are
 * passed as they are, with no decoding and nothing stored in client data. Deserialize must run
 * before Process.
 */
using System.IO;
using Common;
using Data;
using Scene;
using DataTable;
using UILogic;
using System.Collections.Generic;

namespace Network
{
    namespace Handler
    {
        public class SCGetBossHurtListBackHandler : HandlerBase
        {
            private packet.SCGetBossHurtListBack m_packet = null;

            public SCGetBossHurtListBackHandler()
            {
            }

            public override void Deserialize(MemoryStream stream)
            {
                m_packet = new packet.SCGetBossHurtListBack();
                MessageHandler.Deserialize(stream, m_packet);
            }

            public override void Process()
            {
                Singleton<UIManager>.Instance.BossWarUI.RefurbishRanking(m_packet.Rank, m_packet.List);
            }
        }
    }
}
