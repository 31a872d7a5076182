/*
 * Applies a military rank change pushed by the server: Deserialize reads the body into m_packet,
 * then Process stores the new rank in RoleBaseData and asks the role info screen and the main
 * screen to show the change.
 */
using System.IO;
using Common;
using Data;
using UILogic;

namespace Network.Handler
{
    /// <summary>
    /// The military rank changed.
    /// </summary>
    public class SCRoleRankChangeHandler : HandlerBase
    {
        private packet.SCRoleRankChange m_packet;

        public SCRoleRankChangeHandler()
        {
        }

        public override void Deserialize(MemoryStream stream)
        {
            // Process reads m_packet, so Deserialize must run first; otherwise m_packet is null
            // and Process throws.
            m_packet = new packet.SCRoleRankChange();
            MessageHandler.Deserialize<packet.SCRoleRankChange>(stream, m_packet);
        }

        public override void Process()
        {
            Singleton<RoleBaseData>.Instance.MilitaryRank = m_packet.Rank;
            Singleton<UIManager>.Instance.RoleInfoUI.RankChange();
            Singleton<UIManager>.Instance.MainUI.RankChange();
        }
    }
}
