/*
 * Replaces the stored guild member count with the broadcast count and refreshes the count shown by
 * the guild UI. The member list itself is not changed here.
 */
using System.IO;

using packet;
using Common;
using UILogic;
using Data;

namespace Network.Handler
{
    public class SCBroLegionMemCntChangeHandler : HandlerBase
    {
        private SCBroLegionMemCntChange m_packet = null;
        public SCBroLegionMemCntChangeHandler() : base() { }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCBroLegionMemCntChange();
            MessageHandler.Deserialize<SCBroLegionMemCntChange>(stream, m_packet);
        }

        // 处理协议 
        public override void Process()
        {
            Singleton<RoleGuildData>.Instance.SummaryData.BaseData.MemberCount = m_packet.MemCnt;
            Singleton<UIManager>.Instance.GuildUI.SetGuildMemberCount();
        }
    }
}
