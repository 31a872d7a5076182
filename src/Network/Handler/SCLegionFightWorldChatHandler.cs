/*
 * Builds a ChatData from a legion-fight message sent to the world channel and passes it, with the
 * attached report, to the chat UI. The name, army name and content are decoded from UTF-8 bytes.
 * ID, level, rank, time and head are copied directly, with Vip and Fight copied into VIP and
 * Power.
 */
using System.IO;
using Common;
using Common.Utils;
using Config;
using Data;
using Scene;
using UILogic;
using packet;

namespace Network.Handler
{
    public class SCLegionFightWorldChatHandler : HandlerBase
    {
        private packet.SCLegionFightWorldChat m_packet;

        public SCLegionFightWorldChatHandler()
        {

        }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new packet.SCLegionFightWorldChat();
            MessageHandler.Deserialize<packet.SCLegionFightWorldChat>(stream, m_packet);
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
            chatData.Content = ConvertEx.UTF8ToStr(m_packet.Content);

            // Unlike the army-channel variant, no position is passed along.
            Singleton<UIManager>.Instance.ChatUI.AddWorldArmyWarChat(chatData, m_packet.Report);
        }
    }
}
