/*
 * Builds a ChatData from a legion-fight message posted to the army channel and hands it to the
 * chat UI, along with the attached report and position. The name, army name and content are
 * decoded from UTF-8 bytes; the numeric fields are copied as they are.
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
    public class SCLegionFightArmyChatHandler : HandlerBase
    {
        private packet.SCLegionFightArmyChat m_packet;

        public SCLegionFightArmyChatHandler()
        {

        }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new packet.SCLegionFightArmyChat();
            MessageHandler.Deserialize<packet.SCLegionFightArmyChat>(stream, m_packet);
        }

        public override void Process()
        {

            ChatData chatData = new ChatData();
            chatData.Base.Name = ConvertEx.UTF8ToStr(m_packet.Base.Name);
            chatData.Base.ID = m_packet.Base.ID;
            chatData.Base.Level = m_packet.Base.Level;
            chatData.Base.Rank = m_packet.Base.Rank;
            // The packet's Vip and Fight fields map onto VIP and Power in the chat record.
            chatData.Base.VIP = m_packet.Base.Vip;
            chatData.Base.Power = m_packet.Base.Fight;
            chatData.Base.ArmyGroupName = ConvertEx.UTF8ToStr(m_packet.Base.ArmyName);
            chatData.Base.Time = m_packet.Base.Time;
            chatData.Base.Head = m_packet.Base.Head;
            chatData.Content = ConvertEx.UTF8ToStr(m_packet.Content);

            // Pos is cast to int here; SCLegionFightWorldChatHandler passes no position at all.
            Singleton<UIManager>.Instance.ChatUI.AddArmyGroupArmyWarChat(chatData, m_packet.Report, (int)m_packet.Pos);
        }
    }
}
