/*
 * Stores the guild's new experience in the summary data and tells the guild science UI that guild
 * experience changed. The value replaces the old one rather than being added to it.
 */
using System.IO;

using packet;
using Common;
using UILogic;
using Data;

namespace Network.Handler
{
    public class SCBroLegionExpChangeHandler : HandlerBase
    {
        private SCBroLegionExpChange m_packet = null;
        public SCBroLegionExpChangeHandler() : base() { }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCBroLegionExpChange();
            MessageHandler.Deserialize<SCBroLegionExpChange>(stream, m_packet);
        }

        // 处理协议 
        public override void Process()
        {
            Singleton<RoleGuildData>.Instance.SummaryData.Exp = m_packet.Exp;
            Singleton<UIManager>.Instance.GuildScienceUI.GuildExpChanged();
        }
    }
}
