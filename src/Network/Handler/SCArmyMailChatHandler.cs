/*
 * Builds a group chat entry that carries a battle report. After Deserialize, Process fills
 * ChatData from the sender fields and the decoded content. It converts the packet's mail into a
 * report through RoleMailData and adds both to the chat screen at the packet's position.
 */
using packet;
using System.IO;
using Common;
using UILogic;
using Data;

namespace Network.Handler
{
    public class SCArmyMailChatHandler : HandlerBase
    {
        SCArmyMailChat m_packet;

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCArmyMailChat();
            MessageHandler.Deserialize(stream, m_packet);
        }

        public override void Process()
        {
            ChatData chatData = new ChatData();
            chatData.Base.Name = ConvertEx.UTF8ToStr(m_packet.Base.Name);
            chatData.Base.ID = m_packet.Base.ID;
            chatData.Base.Level = m_packet.Base.Level;
            chatData.Base.Rank = m_packet.Base.Rank;
            chatData.Base.VIP = m_packet.Base.Vip;
            chatData.Base.Power = m_packet.Base.Fight;
            chatData.Base.ArmyGroupName = ConvertEx.UTF8ToStr(m_packet.Base.ArmyName);
            chatData.Base.Time = m_packet.Base.Time;
            chatData.Base.Head = m_packet.Base.Head;
            // This content is only decoded; no position-link replacement is applied to it.
            chatData.Content = ConvertEx.UTF8ToStr(m_packet.Content);
            
            Data.PBReport report = Common.Singleton<RoleMailData>.Instance.AssignBattleReport(m_packet.Mail);
            Common.Singleton<UIManager>.Instance.ChatUI.AddArmyGroupReportChat(chatData, report, (int)m_packet.Pos);
        }
    }
}
