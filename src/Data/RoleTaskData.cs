/*
 * Stores the role's tasks by ID with their state and progress. Add, delete and get each check the
 * key first and log an error for a duplicate or missing ID instead of throwing.
 * SetCanSummitTaskCount counts the tasks in the Finish state and passes that number to the main
 * UI.
 */
using System.Collections.Generic;
using UILogic;

namespace Data
{
    public class TaskData
    {
        private uint m_id;             
        private TaskState m_state;
        private uint m_progress;       

        public uint ID
        {
            get
            {
                return m_id;
            }
            set
            {
                m_id = value;
            }
        }

        public TaskState State
        {
            get
            {
                return m_state;
            }
            set
            {
                m_state = value;
            }
        }

        public uint Progress
        {
            get
            {
                return m_progress;
            }
            set
            {
                m_progress = value;
            }
        }
    }

    public class RoleTaskData : Common.Singleton<RoleTaskData>
    {
        private Dictionary<uint, TaskData> m_taskDataDict = new Dictionary<uint, TaskData>();

        /// <summary>
        /// Returns the live dictionary, so changes made through it bypass the checks in AddTaskData
        /// and DeleteTaskData.
        /// </summary>
        public Dictionary<uint, TaskData> GetTaskDataDict()
        {
            return m_taskDataDict;
        }

        public void AddTaskData(TaskData data)
        {
            uint id = data.ID;
            if(m_taskDataDict.ContainsKey(id))
            {
                // A second add for the same ID is ignored and the first data object stays. To
                // replace an entry, delete it first.
                Common.Output.Error("RoleTaskData.AddTaskData() key = " + id + " data already exists!");
                return;
            }
            m_taskDataDict.Add(id, data);
        }

        public void DeleteTaskData(uint id)
        {
            if(!m_taskDataDict.ContainsKey(id))
            {
                Common.Output.Error("RoleTaskData.DeleteTaskData() key = " + id + " data does not exist!");
                return;
            }
            m_taskDataDict.Remove(id);
        }

        public TaskData GetTaskData(uint id)
        {
            if (!m_taskDataDict.ContainsKey(id))
            {
                Common.Output.Error("RoleTaskData.GetTaskData() key = " + id + " data does not exist!");
                // Returns null for an unknown ID after logging. ContainsTaskData checks the same
                // thing without logging.
                return null;
            }
            return m_taskDataDict[id];
        }

        public bool ContainsTaskData(uint id)
        {
            if (m_taskDataDict.ContainsKey(id))
            {
                return true;
            }
            return false;
        }

        public void SetCanSummitTaskCount()
        {
            int count = 0;
            foreach(TaskData data in m_taskDataDict.Values)
            {
                // Only tasks in the Finish state are counted. The count is rebuilt from all tasks
                // on each call, so the UI number is current only after this method runs.
                if(data.State == TaskState.Finish)
                {
                    count++;
                }
            }

            Common.Singleton<UIManager>.Instance.MainUI.SetCanSummitTaskCount(count);
        }

        public void ClearTaskData()
        {
            m_taskDataDict.Clear();
        }
    }
}
