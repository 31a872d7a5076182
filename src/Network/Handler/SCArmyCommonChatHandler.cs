/*
 * Turns a group chat packet into ChatData. After Deserialize, Process copies the sender fields,
 * decoding the name, group name and content from UTF-8. It then adds the message to the chat
 * screen at the packet's position.
 */
using packet;
using System.IO;
using Common;
using UILogic;
using Data;

namespace Network.Handler
{
    public class SCArmyCommonChatHandler : HandlerBase
    {
        SCArmyCommonChat m_packet;

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCArmyCommonChat();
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
            // The packet's Fight value is stored as Power.
            chatData.Base.Power = m_packet.Base.Fight;
            chatData.Base.ArmyGroupName = ConvertEx.UTF8ToStr(m_packet.Base.ArmyName);
            chatData.Base.Time = m_packet.Base.Time;
            chatData.Base.Head = m_packet.Base.Head;
            chatData.Content = ConvertEx.UTF8ToStr(m_packet.Content);
            // Position links are substituted into the decoded text before the chat screen receives
            // it.
            chatData.Content = LinkReplacer.ReplacePositionLink(chatData.Content);
            Common.Singleton<UIManager>.Instance.ChatUI.AddArmyGroupChat(chatData, (int)m_packet.Pos);
        }
    }
}
