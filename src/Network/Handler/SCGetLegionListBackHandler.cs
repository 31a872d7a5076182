/*
 * Builds the legion list shown to the player and sends it to the guild UI or the create-guild UI,
 * depending on whether the role has already joined a legion. If it has not, it also appends the
 * server's apply ids to the role's apply list. A NoChange code only hides the wait popup. Other
 * codes do nothing. Deserialize must run first.
 */
using System.IO;
using System.Collections.Generic;
using packet;
using Common;

namespace Network.Handler
{
    public class SCGetLegionListBackHandler : HandlerBase
    {
        SCGetLegionListBack m_packet;
        public SCGetLegionListBackHandler()
        {
        }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCGetLegionListBack();
            MessageHandler.Deserialize(stream, m_packet);
        }

        public override void Process()
        {
            if (m_packet.Code == SCGetLegionListBack.ErrorCode.Success)
            {
                // A fresh list is built each time, one entry per legion in the packet's order.
                List<UILogic.GuildItemInfo> guildList = new List<UILogic.GuildItemInfo>();

                foreach (PBLegionInfo info in m_packet.LegionList)
                {
                    UILogic.GuildItemInfo gii = new UILogic.GuildItemInfo();
                    gii.GuildID = info.ID;
                    gii.Ranking = info.Ranking;
                    gii.GuildName = info.Name.UTF8ToStr();
                    gii.MemberCount = info.MemCount;
                    gii.Power = info.Fight;
                    gii.GuildLv = info.Level;

                    guildList.Add(gii);
                }

                // The role's joined state, not the packet, chooses which UI gets the list.
                if (Data.RoleBaseData.Instance.AlreadyJoinGuild)
                {
                    UILogic.UIManager.Instance.GuildUI.AskLastGuildBack(guildList);
                }
                else
                {
                    // The apply list is appended to without being cleared first, so ids from
                    // earlier replies stay in it.
                    List<ulong> applyList = Data.RoleApplyGuildData.Instance.GetApplyList();
                    foreach (ulong id in m_packet.ApplyList)
                    {
                        applyList.Add(id);
                    }
                    UILogic.UIManager.Instance.CreateGuildUI.AskLastGuildBack(guildList);
                }
            }
            else if(m_packet.Code == SCGetLegionListBack.ErrorCode.NoChange)
            {
                UILogic.PopupManager.Instance.HidePopup(UILogic.PopupType.Wait);
            }

        }
    }
}
