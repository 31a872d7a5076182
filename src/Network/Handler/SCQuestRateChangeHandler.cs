/*
 * Applies progress updates for quests the server reports as changed. It then recounts submittable
 * tasks and tells the task UI which IDs it actually updated.
 */
using System;
using System.IO;
using UnityEngine;
using Common;
using UILogic;
using Data;
using System.Collections.Generic;

namespace Network.Handler
{
    public class SCQuestRateChangeHandler : HandlerBase 
    {
        private packet.SCQuestRateChange m_packet;
        
        public SCQuestRateChangeHandler ()
        {}

        public override void Deserialize (MemoryStream stream) 
        {
            m_packet = new packet.SCQuestRateChange ();
            MessageHandler.Deserialize<packet.SCQuestRateChange> (stream, m_packet);
        }

        public override void Process () 
        {
            List<uint> changedIds = new List<uint>();

            foreach(packet.PBQuestInfo info in m_packet.Quests)
            {
                // A quest with no rate entries is skipped and left out of changedIds, so the UI is
                // not told about it.
                if(info.Rate.Count == 0)
                {
                    continue;
                }

                // Assumes the ID is already stored in RoleTaskData, for example by the full quest
                // list. Only the first rate entry becomes Progress.
                TaskData taskData = Singleton<RoleTaskData>.Instance.GetTaskData(info.ID);
                taskData.Progress = info.Rate[0];
                changedIds.Add(info.ID);
            }
            // The recount runs once, after every update and before the UI is notified.
            Singleton<RoleTaskData>.Instance.SetCanSummitTaskCount();
            Singleton<UIManager>.Instance.TaskUI.OnChangeTask(changedIds);
        }

        
    }
}
