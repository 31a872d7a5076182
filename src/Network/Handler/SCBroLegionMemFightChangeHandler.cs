/*
 * Passes a member's role ID and new fight power to RoleGuildData.MemberPowerChanged. No UI call is
 * made in this handler.
 */
using System.IO;

using packet;
using Common;
using UILogic;
using Data;

namespace Network.Handler
{
    public class SCBroLegionMemFightChangeHandler : HandlerBase
    {
        private SCBroLegionMemFightChange m_packet = null;
        public SCBroLegionMemFightChangeHandler() : base() { }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCBroLegionMemFightChange();
            MessageHandler.Deserialize<SCBroLegionMemFightChange>(stream, m_packet);
        }

        // 处理协议 
        public override void Process()
        {
            Singleton<RoleGuildData>.Instance.MemberPowerChanged(m_packet.RoleID, m_packet.Fight);
        }
    }
}
