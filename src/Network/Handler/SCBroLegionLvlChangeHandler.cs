/*
 * Applies a guild level broadcast. The same level is written both to RoleBaseData's ArmyLvl and to
 * the guild base data, and then the guild, guild science and guild shop UIs are notified.
 */
using System.IO;

using packet;
using Common;
using UILogic;
using Data;

namespace Network.Handler
{
    public class SCBroLegionLvlChangeHandler : HandlerBase
    {
        private SCBroLegionLvlChange m_packet = null;
        public SCBroLegionLvlChangeHandler() : base() { }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCBroLegionLvlChange();
            MessageHandler.Deserialize<SCBroLegionLvlChange>(stream, m_packet);
        }

        // 处理协议 
        public override void Process()
        {
            Singleton<RoleBaseData>.Instance.ArmyLvl = m_packet.Lvl;
            Singleton<RoleGuildData>.Instance.SummaryData.BaseData.GuildLvl = m_packet.Lvl;

            Singleton<UIManager>.Instance.GuildUI.GuildLvlChanged();
            Singleton<UIManager>.Instance.GuildScienceUI.GuildLvlChanged();
            Singleton<UIManager>.Instance.GuildShopUI.GuildLvlChanged();

            // The role info UI receives the new level through CheckNewArmyResearchUnlock, and this
            // call runs after both stored levels are updated.
            Singleton<UIManager>.Instance.RoleInfoUI.CheckNewArmyResearchUnlock(m_packet.Lvl);
        }
    }
}
