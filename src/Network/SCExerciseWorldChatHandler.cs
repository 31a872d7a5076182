/*
 * Turns an exercise replay shared to world chat into a chat entry. The sender fields are copied
 * and decoded exactly as in the legion version, but the result goes to the world channel and no
 * position is passed. Process must follow Deserialize, which fills m_packet.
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
        public class SCExerciseWorldChatHandler : HandlerBase
        {
            private packet.SCExerciseWorldChat m_packet = null;

            public SCExerciseWorldChatHandler()
            {
            }

            public override void Deserialize(MemoryStream stream)
            {
                m_packet = new packet.SCExerciseWorldChat();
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

                // BattleReportData turns the raw Report into playback data, and that object is
                // handed to the chat UI together with the text entry.
                PracticePlaybackData playbackData = Singleton<BattleReportData>.Instance.NewPracticePlaybackData(m_packet.Report);
                Singleton<UIManager>.Instance.ChatUI.AddWorldPracticeChat(data, playbackData);
            }
        }
    }
}
