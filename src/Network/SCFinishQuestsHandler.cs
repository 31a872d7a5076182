/*
 * Marks each quest the server reports as Finish in RoleTaskData. It then recomputes the
 * submittable task count once after the loop, refreshes the task UI with the same ID list and
 * plays the mission complete voice.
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
        public class SCFinishQuestsHandler : HandlerBase
        {
            private packet.SCFinishQuests m_packet = null;

            public SCFinishQuestsHandler()
            {
            }

            public override void Deserialize(MemoryStream stream)
            {
                m_packet = new packet.SCFinishQuests();
                MessageHandler.Deserialize(stream, m_packet);
            }

            public override void Process()
            {
                // 任务完成
                foreach (var questsID in m_packet.Quests)
                {
                    // Each ID in Quests is expected to resolve to a TaskData here, because its
                    // State is set directly on the result.
                    TaskData questsData = Singleton<RoleTaskData>.Instance.GetTaskData(questsID);
                    questsData.State = TaskState.Finish;
                }
                Singleton<RoleTaskData>.Instance.SetCanSummitTaskCount();

                Singleton<UIManager>.Instance.TaskUI.OnChangeTask(m_packet.Quests);
                Singleton<SoundManager>.Instance.PlayMissionCompleteVoice();
            }
        }
    }
}
