/*
 * Fills the player's own legion summary from the server's reply. On success, Process writes into
 * the summary object held by the role guild data and sets the player's position in the guild. It
 * then tells the guild UI the summary is ready. Failure codes show an error tip and leave the
 * summary unchanged.
 */
using System.IO;
using Network;
using packet;
using Common;
using Data;

namespace Network.Handler
{
    public class SCSeeSelfLegionBackHandler : HandlerBase
    {
        private SCSeeSelfLegionBack m_packet;

        public SCSeeSelfLegionBackHandler()
            : base()
        { }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCSeeSelfLegionBack();
            MessageHandler.Deserialize<SCSeeSelfLegionBack>(stream, m_packet);
        }

        public override void Process()
        {
            if (m_packet.Code == SCSeeSelfLegionBack.Operation.OPERATION_SUCCESS) {
                // The existing summary object is fetched and its fields are overwritten; the
                // legion-view handler, by contrast, builds a new object.
                GuildSummaryData data = Singleton<RoleGuildData>.Instance.SummaryData;
                data.Fund = m_packet.Base.Fund;
                data.Exp = m_packet.Base.Exp;
                data.InsideNotice = m_packet.Base.Notice.UTF8ToStr();
                data.BaseData.Manifesto = m_packet.Base.Manifesto.UTF8ToStr();
                // The guild ID comes from the role's ArmyID, not from the packet.
                data.BaseData.GuildID = Singleton<RoleBaseData>.Instance.ArmyID;
                data.BaseData.GuildName = m_packet.Base.LegionName.UTF8ToStr();
                data.BaseData.DoyenName = m_packet.Base.LeaderName.UTF8ToStr();
                data.BaseData.Ranking = m_packet.Base.Ranking;
                data.BaseData.GuildLvl = m_packet.Base.Level;
                data.BaseData.MemberCount = m_packet.Base.MemCnt;
                data.BaseData.GuildPower = m_packet.Fight;
                data.BaseData.JoinType = (uint)m_packet.Base.EnterType;
                data.BaseData.ReqLvl = m_packet.Base.NeedLvl;
                data.BaseData.ReqPower = m_packet.Base.NeddFight;
                Singleton<RoleGuildData>.Instance.GuildPos = (uint)m_packet.Pos;
                // This call comes last, after every field and GuildPos have been set.
                Singleton<UILogic.UIManager>.Instance.GuildUI.AskSummarySuccess();
            }
            else {
                UILogic.FlyTips.ShowErrorCode(MsgID.SCSeeSelfLegionBack, (uint)m_packet.Code);
            }
        }
    }
}
