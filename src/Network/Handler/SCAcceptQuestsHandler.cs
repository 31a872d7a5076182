/*
 * Stores quests accepted on the server as task records. Deserialize fills m_packet, and Process
 * reads it, so Process must run after Deserialize. Process adds each quest to RoleTaskData,
 * recounts submittable tasks, and passes the accepted IDs to the task screen.
 */
using packet;
using System.Collections.Generic;
using System.IO;

using UILogic;
using Data;

namespace Network.Handler
{
    public class SCAcceptQuestsHandler : HandlerBase
    {
        SCAcceptQuests m_packet;

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCAcceptQuests();
            MessageHandler.Deserialize(stream, m_packet);
        }

        public override void Process()
        {
            List<uint> lstAccept = new List<uint>();
            foreach (var item in m_packet.Quests)
            {
                TaskData data = new TaskData();
                data.ID = item.ID;
                data.State = (TaskState)item.State;
                data.Progress = 0;
                // Only the first rate entry becomes the progress; a quest with no rates keeps
                // progress 0.
                if (item.Rate.Count > 0)
                {
                    data.Progress = item.Rate[0];
                }
                lstAccept.Add(item.ID);
                Common.Singleton<RoleTaskData>.Instance.AddTaskData(data);
            }
            Common.Singleton<RoleTaskData>.Instance.SetCanSummitTaskCount();
            Common.Singleton<UIManager>.Instance.TaskUI.OnAddTask(lstAccept);
        }
    }
}
