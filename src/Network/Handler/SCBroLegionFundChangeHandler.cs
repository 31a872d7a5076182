/*
 * Replaces the guild fund in the summary data with the broadcast value and then calls SetGuildFund
 * on the guild UI. The data is written before the UI call.
 */
using System.IO;

using packet;
using Common;
using UILogic;
using Data;

namespace Network.Handler
{
    public class SCBroLegionFundChangeHandler : HandlerBase
    {
        private SCBroLegionFundChange m_packet = null;
        public SCBroLegionFundChangeHandler() : base() { }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCBroLegionFundChange();
            MessageHandler.Deserialize<SCBroLegionFundChange>(stream, m_packet);
        }

        // 处理协议 
        public override void Process()
        {
            Singleton<RoleGuildData>.Instance.SummaryData.Fund = m_packet.Fund;
            Singleton<UIManager>.Instance.GuildUI.SetGuildFund();
        }
    }
}
