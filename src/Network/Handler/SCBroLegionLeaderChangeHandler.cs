using System.IO;

using packet;
using Common;
using UILogic;
using Data;

namespace Network.Handler
{
    /// <summary>
    /// Handles a leader change: sets the new leader name, makes the local player a plain member if it was leader and
    /// makes the packet's ID the leader.
    /// </summary>
    public class SCBroLegionLeaderChangeHandler : HandlerBase
    {
        private SCBroLegionLeaderChange m_packet = null;
        public SCBroLegionLeaderChangeHandler() : base() { }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCBroLegionLeaderChange();
            MessageHandler.Deserialize<SCBroLegionLeaderChange>(stream, m_packet);
        }

        // 处理协议 
        public override void Process()
        {
            // This handler demotes the local player only if it was the leader, since the message
            // can reach any member.
            Singleton<RoleGuildData>.Instance.SummaryData.BaseData.DoyenName = ConvertEx.UTF8ToStr(m_packet.Name);

            // 自身降为普通成员
            if (Singleton<RoleGuildData>.Instance.GuildPos == (uint)EGuildMemPos.GMP_Leader)
            {
                Singleton<RoleGuildData>.Instance.GuildPos = (uint)EGuildMemPos.GMP_Member;
                // Demoting self runs before promoting the new leader, so if both IDs match the player
                // ends as leader.
                Singleton<RoleGuildData>.Instance.MemberPosChanged(Singleton<RoleBaseData>.Instance.ID, (uint)EGuildMemPos.GMP_Member);
                Singleton<UIManager>.Instance.GuildUI.MemberPosChange(Singleton<RoleBaseData>.Instance.ID);
            }

            // 添加群长
            Singleton<RoleGuildData>.Instance.MemberPosChanged(m_packet.ID, (uint)EGuildMemPos.GMP_Leader);
            Singleton<UIManager>.Instance.GuildUI.MemberPosChange(m_packet.ID);
            if (m_packet.ID == Singleton<RoleBaseData>.Instance.ID)
            {
                Singleton<RoleGuildData>.Instance.GuildPos = (uint)EGuildMemPos.GMP_Leader;
            }

            // 设置自身职位
            Singleton<UIManager>.Instance.GuildUI.SetOwnPos();
            // Own position and leader name are refreshed last, after all positions are set.
            Singleton<UIManager>.Instance.GuildUI.SetDoyenName();
        }
    }
}
