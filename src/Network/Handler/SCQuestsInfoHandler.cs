/*
 * Builds TaskData records from the full quest list, main quests first and then dailies, and stores
 * each through AddTaskData. After both lists are loaded it recounts submittable tasks, fills the
 * task UI and then sets the main-line task, in that order.
 */
using System;
using System.IO;
using UnityEngine;
using Common;
using UILogic;
using Data;

namespace Network.Handler
{
    public class SCQuestsInfoHandler : HandlerBase 
    {
        private packet.SCQuestsInfo m_packet;
        
        public SCQuestsInfoHandler ()
        {}

        public override void Deserialize (MemoryStream stream) 
        {
            m_packet = new packet.SCQuestsInfo ();
            MessageHandler.Deserialize<packet.SCQuestsInfo> (stream, m_packet);
        }

        public override void Process () 
        {
            foreach(packet.PBQuestInfo info in m_packet.Quests)
            {
                TaskData taskData = new TaskData();
                taskData.ID = info.ID;
                // The wire state is cast straight to TaskState.
                taskData.State = (TaskState)info.State;
                // Progress defaults to 0 and takes only Rate[0] when rates exist; Rate [3, 10]
                // gives Progress 3.
                taskData.Progress = 0;
                if(info.Rate.Count > 0)
                {
                    taskData.Progress = info.Rate[0];
                }

                Singleton<RoleTaskData>.Instance.AddTaskData(taskData);
            }

            // Daily quests are converted the same way and go to the same store.
            foreach(packet.PBQuestInfo info in m_packet.Dailys)
            {
                TaskData taskData = new TaskData();
                taskData.ID = info.ID;
                taskData.State = (TaskState)info.State;
                taskData.Progress = 0;
                if(info.Rate.Count > 0)
                {
                    taskData.Progress = info.Rate[0];
                }
                
                Singleton<RoleTaskData>.Instance.AddTaskData(taskData);
            }

            // The count runs after both loops, so it covers every quest just added.
            Singleton<RoleTaskData>.Instance.SetCanSummitTaskCount();
            Singleton<UIManager>.Instance.TaskUI.FillData();

            Singleton<UIManager>.Instance.TaskUI.SetMainLineTask();
            
        }

        
    }
}
