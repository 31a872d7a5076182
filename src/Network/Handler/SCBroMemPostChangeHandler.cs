/*
 * Applies a member position change. For any member ID, the stored member and its row in the guild
 * UI are updated.
 */
using System.IO;

using packet;
using Common;
using UILogic;
using Data;

namespace Network.Handler
{
    public class SCBroMemPostChangeHandler : HandlerBase
    {
        private SCBroMemPostChange m_packet = null;
        public SCBroMemPostChangeHandler() : base() { }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCBroMemPostChange();
            MessageHandler.Deserialize<SCBroMemPostChange>(stream, m_packet);
        }

        // 处理协议 
        public override void Process()
        {
            ulong memID = m_packet.ID;
            uint pos = (uint)m_packet.Pos;
            Singleton<RoleGuildData>.Instance.MemberPosChanged(memID, pos);
            Singleton<UIManager>.Instance.GuildUI.MemberPosChange(memID);

            // When the ID is the local player's own, the player's guild position is also set and
            // both the own-position display and the depot UI are refreshed. For example, a
            // promotion of the player updates GuildPos as well as the member row.
            if (memID == Singleton<RoleBaseData>.Instance.ID)
            {
                Singleton<RoleGuildData>.Instance.GuildPos = pos;
                Singleton<UIManager>.Instance.GuildUI.SetOwnPos();
                Singleton<UIManager>.Instance.GuildDepotUI.SelfPosChanged();
            }
        }
    }
}
