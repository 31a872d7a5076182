/*
 * Builds ChatData from a world chat message that carries mail data, copying the sender fields as
 * the common world chat handler does. RoleMailData builds a report from the packet's mail, and
 * both are passed to the chat UI.
 */
using System.IO;
using Common;
using Data;
using UILogic;
using ProtoBuf;

namespace Network.Handler
{
    public class SCWorldMailChatHandler : HandlerBase
    {
        private packet.SCWorldMailChat m_packet;

        public SCWorldMailChatHandler()
        {
        }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new packet.SCWorldMailChat();
            MessageHandler.Deserialize(stream, m_packet);
        }

        public override void Process()
        {
            ChatData data = new ChatData();

            data.Base.Name = ConvertEx.UTF8ToStr(m_packet.Base.Name);
            data.Base.ID = m_packet.Base.ID;
            data.Base.Level = m_packet.Base.Level;
            data.Base.Rank = m_packet.Base.Rank;
            data.Base.VIP = m_packet.Base.Vip;
            data.Base.Power = m_packet.Base.Fight;
            data.Base.ArmyGroupName = ConvertEx.UTF8ToStr(m_packet.Base.ArmyName);
            data.Base.Time = m_packet.Base.Time;
            data.Base.Head = m_packet.Base.Head;
            // Unlike common world chat, this content gets no position link replacement.
            data.Content = ConvertEx.UTF8ToStr(m_packet.Content);

            PBReport report = Singleton<RoleMailData>.Instance.AssignBattleReport(m_packet.Mail);

            Singleton<UIManager>.Instance.ChatUI.AddWorldReportChat(data, report);
        }
    }
}
