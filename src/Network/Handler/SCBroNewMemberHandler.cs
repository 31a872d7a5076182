/*
 * Adds a member who has joined the guild. The fields of the packet's Mem entry are copied into a
 * new GuildMemberData, which is stored in RoleGuildData before the guild UI is given the new
 * member's ID.
 */
using System.IO;

using packet;
using Common;
using UILogic;
using Data;

namespace Network.Handler
{
    public class SCBroNewMemberHandler : HandlerBase
    {
        private SCBroNewMember m_packet = null;
        public SCBroNewMemberHandler() : base() { }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCBroNewMember();
            MessageHandler.Deserialize<SCBroNewMember>(stream, m_packet);
        }

        // 处理协议 
        public override void Process()
        {
            GuildMemberData newMemberData = new GuildMemberData();
            newMemberData.ID = m_packet.Mem.ID;
            // Name and signature are the only fields decoded from UTF-8. Level, Fight,
            // ContriWeekly, Vip and Online map to Lvl, Power, WeekContribute, VipLvl and IsOnline.
            newMemberData.Name = ConvertEx.UTF8ToStr(m_packet.Mem.Name);
            newMemberData.Lvl = m_packet.Mem.Level;
            newMemberData.Power = m_packet.Mem.Fight;
            newMemberData.Contribute = m_packet.Mem.Contribute;
            newMemberData.WeekContribute = m_packet.Mem.ContriWeekly;
            // Pos is cast to uint to fit the Position field.
            newMemberData.Position = (uint)m_packet.Mem.Pos;
            newMemberData.LastLogin = m_packet.Mem.LastLogin;
            newMemberData.Signature = ConvertEx.UTF8ToStr(m_packet.Mem.Signature);
            newMemberData.VipLvl = m_packet.Mem.Vip;
            newMemberData.IsOnline = m_packet.Mem.Online;
            newMemberData.Head = m_packet.Mem.Head;

            Singleton<RoleGuildData>.Instance.AddMemberData(newMemberData);

            Singleton<UIManager>.Instance.GuildUI.AddNewMember(newMemberData.ID);
        }
    }
}
