/*
 * Builds ChatData from a world chat message. The sender's name, army name and content are decoded
 * from UTF-8 and the sender's stats are copied. The result is added to the world channel of the
 * chat UI.
 */
using System.IO;
using Common;
using Data;
using UILogic;
using ProtoBuf;

namespace Network.Handler
{
    public class SCWorldCommonChatHandler : HandlerBase
    {
        private packet.SCWorldCommonChat m_packet;

        public SCWorldCommonChatHandler()
        {
        }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new packet.SCWorldCommonChat();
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
            data.Content = ConvertEx.UTF8ToStr(m_packet.Content);
            // Position links are replaced only after the content has been decoded to a string.
            data.Content = LinkReplacer.ReplacePositionLink(data.Content);

            Singleton<UIManager>.Instance.ChatUI.AddWorldChat(data);
        }
    }
}
