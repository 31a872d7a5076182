/*
 * On a member-removed broadcast, deletes the member with the packet's ID from RoleGuildData and
 * then removes the same ID from the guild UI's member list.
 */
using System.IO;

using packet;
using Common;
using UILogic;
using Data;

namespace Network.Handler
{
    public class SCBroDelMemberHandler : HandlerBase
    {
        private SCBroDelMember m_packet = null;
        public SCBroDelMemberHandler() : base() { }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCBroDelMember();
            MessageHandler.Deserialize<SCBroDelMember>(stream, m_packet);
        }

        public override void Process()
        {
            Singleton<RoleGuildData>.Instance.RemoveMemberData(m_packet.ID);
            Singleton<UIManager>.Instance.GuildUI.RemoveMember(m_packet.ID);
        }
    }
}
