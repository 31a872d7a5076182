/*
 * Turns an exercise replay shared to the legion chat into a chat entry. Process copies the
 * sender's base fields into a new ChatData, decoding the name, legion name and message from UTF-8.
 * It builds playback data from the packet's Report, then adds both to the chat UI's legion channel
 * at the packet's Pos.
 */
using System.IO;
using Common;
using Data;
using Scene;
using DataTable;
using UILogic;

namespace Network
{
    namespace Handler
    {
        public class SCExerciseArmyChatHandler : HandlerBase
        {
            private packet.SCExerciseArmyChat m_packet = null;

            public SCExerciseArmyChatHandler()
            {
            }

            public override void Deserialize(MemoryStream stream)
            {
                m_packet = new packet.SCExerciseArmyChat();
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
                // The packet's Fight field becomes Power and Vip becomes VIP; the other base
                // fields keep their names.
                data.Base.Power = m_packet.Base.Fight;
                data.Base.ArmyGroupName = ConvertEx.UTF8ToStr(m_packet.Base.ArmyName);
                data.Base.Time = m_packet.Base.Time;
                data.Base.Head = m_packet.Base.Head;
                data.Content = ConvertEx.UTF8ToStr(m_packet.Content);

                PracticePlaybackData playbackData = Singleton<BattleReportData>.Instance.NewPracticePlaybackData(m_packet.Report);
                Singleton<UIManager>.Instance.ChatUI.AddArmyGroupPracticeChat(data, playbackData, (int)m_packet.Pos);
            }
        }
    }
}
