/*
 * Applies new guild settings from a broadcast. Join type, required level and required power go
 * into the base data, and the internal notice is decoded from UTF-8 into the summary data.
 * SetGuildInfo is called once, after all four values are set.
 */
using System.IO;

using packet;
using Common;
using UILogic;
using Data;

namespace Network.Handler
{
    public class SCBroLegionInfoSetHandler : HandlerBase
    {
        private SCBroLegionInfoSet m_packet = null;
        public SCBroLegionInfoSetHandler() : base() { }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCBroLegionInfoSet();
            MessageHandler.Deserialize<SCBroLegionInfoSet>(stream, m_packet);
        }

        // 处理协议 
        public override void Process()
        {
            GuildBaseData baseDat = Singleton<RoleGuildData>.Instance.SummaryData.BaseData;
            baseDat.JoinType = (uint)m_packet.EnterType;
            baseDat.ReqLvl = m_packet.NeedLvl;
            baseDat.ReqPower = m_packet.NeedFight;

            Singleton<RoleGuildData>.Instance.SummaryData.InsideNotice
                = ConvertEx.UTF8ToStr(m_packet.Notice);

            Singleton<UIManager>.Instance.GuildUI.SetGuildInfo();
        }
    }
}
