/*
 * On success, replaces two shared guild lists with the reply: the position names and the members.
 * It then sorts the members and tells the guild UI. On failure it shows the error code.
 * Deserialize must run first.
 */
using System.IO;
using System.Collections.Generic;
using packet;
using Common;

namespace Network.Handler
{
    public class SCGetLegionMemsBackHandler : HandlerBase
    {
        SCGetLegionMemsBack m_packet;
        public SCGetLegionMemsBackHandler()
        {
        }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCGetLegionMemsBack();
            MessageHandler.Deserialize(stream, m_packet);
        }

        public override void Process()
        {
            if (m_packet.Code == SCGetLegionMemsBack.ErrorCode.SUCCESS)
            {
                List<string> namelist = Data.RoleGuildData.Instance.GetPosNameList();
                // The position names are cleared and refilled in place, in packet order, from
                // UTF-8 bytes.
                namelist.Clear();
                foreach (byte[] name in m_packet.PostFlag)
                {
                    namelist.Add(name.UTF8ToStr());
                }

                List<Data.GuildMemberData> list = Data.RoleGuildData.Instance.GetMemberList();
                // The member list is cleared and refilled in place, one entry per member in packet
                // order.
                list.Clear();
                foreach (PBMemberInfo info in m_packet.MemList)
                {
                    Data.GuildMemberData data = new Data.GuildMemberData();
                    data.ID = info.ID;
                    data.Name = info.Name.UTF8ToStr();
                    data.Lvl = info.Level;
                    data.Power = info.Fight;
                    data.Contribute = info.Contribute;
                    data.WeekContribute = info.ContriWeekly;
                    // Pos is cast to uint to fill Position.
                    data.Position = (uint)info.Pos;
                    data.LastLogin = info.LastLogin;
                    data.Signature = info.Signature.UTF8ToStr();
                    data.VipLvl = info.Vip;
                    data.IsOnline = info.Online;
                    data.Head = info.Head;
                    list.Add(data);
                }
                // Sorting runs after every member is added and before the UI is told, so the UI
                // sees the sorted order.
                Data.RoleGuildData.Instance.SortMember();
                UILogic.UIManager.Instance.GuildUI.AskMemberListSuccess();
            }
            else
            {
                UILogic.FlyTips.ShowErrorCode(MsgID.SCGetLegionMemsBack, (uint)m_packet.Code);
            }
        }
    }
}
