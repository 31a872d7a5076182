/*
 * Shows information about a legion the player asked to see. On success, the packet's fields are
 * copied into a fresh guild data object and handed to the guild popup. The name, leader name and
 * manifesto are converted from UTF-8 bytes on the way. No stored data is changed, and other codes
 * show an error tip.
 */
using System.IO;
using Network;
using packet;
using Common;

namespace Network.Handler
{
    public class SCSeeLegionInfoBackHandler : HandlerBase
    {
        private SCSeeLegionInfoBack m_packet;

        public SCSeeLegionInfoBackHandler()
            : base()
        { }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCSeeLegionInfoBack();
            MessageHandler.Deserialize<SCSeeLegionInfoBack>(stream, m_packet);
        }

        public override void Process()
        {
            if (m_packet.Code == SCSeeLegionInfoBack.ErrorCode.Success) {
                Data.GuildBaseData data = new Data.GuildBaseData();
                data.GuildID = m_packet.ID;
                data.GuildName = m_packet.LegionName.UTF8ToStr();
                data.DoyenName = m_packet.LeaderName.UTF8ToStr();
                data.Ranking = m_packet.Ranking;
                data.GuildLvl = m_packet.Level;
                data.MemberCount = m_packet.MemCount;
                // EnterType is an enum in the packet and is stored as its numeric value.
                data.JoinType = (uint)m_packet.EnterType;
                data.ReqLvl = m_packet.NeedLvl;
                data.ReqPower = m_packet.NeedFight;
                data.Manifesto = m_packet.Manifesto.UTF8ToStr();
                Singleton<UILogic.PopupManager>.Instance.CheckGuildPopup.ShowGuildInfo(data);
            }
            else {
                UILogic.FlyTips.ShowErrorCode(MsgID.SCSeeLegionInfoBack, (uint)m_packet.Code);
            }
        }
    }
}
