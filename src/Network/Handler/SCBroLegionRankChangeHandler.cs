/*
 * Stores the guild's new ranking from the broadcast in the guild base data and then asks the guild
 * UI to show the change. The ranking is overwritten rather than compared with the old one.
 */
using System.IO;

using packet;
using Common;
using UILogic;
using Data;

namespace Network.Handler
{
    public class SCBroLegionRankChangeHandler : HandlerBase
    {
        private SCBroLegionRankChange m_packet = null;
        public SCBroLegionRankChangeHandler() : base() { }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCBroLegionRankChange();
            MessageHandler.Deserialize<SCBroLegionRankChange>(stream, m_packet);
        }

        // 处理协议 
        public override void Process()
        {
            Singleton<RoleGuildData>.Instance.SummaryData.BaseData.Ranking = m_packet.Rank;
            Singleton<UIManager>.Instance.GuildUI.GuildRankingChange();
        }
    }
}
