/*
 * Drives the task screen, made up of the tab toggles, the recommended-task row and a pooled list
 * of task rows, all built from the role's task data. Tab clicks, ShowTab and Show all go through
 * SelectTab, which sets mCurTab and the toggles and then calls RefreshTaskList. The outside task
 * events call RefreshTaskList and SetMainLineTask. RefreshTaskList returns at once while the
 * screen is hidden, so data changes are only drawn when Show fills the screen again. Rows are
 * reused by index and created when more are needed, and both the list and the recommended row
 * share CompareTask for their order.
 */
using System.Collections.Generic;
using UnityEngine;
using Common;
using Config;
using Data;

namespace UILogic
{
    /// <summary>
    /// 任务界面: one tab per ETaskTabType (a task sits on the tab of its config type). The current
    /// tab lists its accepted tasks, finished ones first, then those under way, then those already
    /// claimed; above the list the recommended task (config "top") that is not yet claimed, or a
    /// tip when all are done.
    /// </summary>
    public class UITask : UIBase
    {
        public GameObject NewbieHighlightAward;
        public GameObject NewbieClickAward;
        public GameObject NewbieHighlightClose;
        public GameObject NewbieClickClose;

        public UIButton CloseButton;
        /// <summary>
        /// Tab toggles in ETaskTabType order, MainLine first.
        /// </summary>
        public UIToggleEx[] TabToggleArray;
        public UIRecommendTaskItem RecommendTaskItem;
        public UIGrid TaskGrid;
        public UIScrollView TaskScrollView;

        /// <summary>
        /// The value is kept while the screen is hidden, so the screen reopens on the last tab.
        /// </summary>
        private ETaskTabType mCurTab = ETaskTabType.MainLine;
        /// <summary>
        /// The pool never shrinks, and rows left over are hidden on each refresh.
        /// </summary>
        private List<UIDailyTaskItem> mTaskItemList = new List<UIDailyTaskItem>();

        #region override function
        public override void CheckWidgets()
        {
        }

        public override void Init()
        {
            // The recommended row gets the same setup sequence that AddTaskItem gives each pooled
            // row.
            RecommendTaskItem.CheckWidgets();
            RecommendTaskItem.Init();
            RecommendTaskItem.BindingEvent();
            RecommendTaskItem.Reset();
        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(CloseButton.gameObject).onClick = OnClickClose;
            foreach (UIToggleEx toggle in TabToggleArray)
            {
                UIEventListenerEx.Get(toggle.gameObject).onClick = OnClickTab;
            }
        }

        public override void Reset()
        {
        }

        public override void Show()
        {
            base.Show();
            SelectTab(mCurTab);
        }
        #endregion

        #region event
        private void OnClickClose(GameObject go)
        {
            Singleton<UIManager>.Instance.ShowUI(UIType.Main);
        }

        private void OnClickTab(GameObject go)
        {
            for (int i = 0; i < TabToggleArray.Length; ++i)
            {
                if (TabToggleArray[i].gameObject == go)
                {
                    // Toggle i selects the tab with value i + 1, and SelectTab turns that back
                    // into index i. For example, the second toggle (i = 1) selects tab value 2.
                    // The array order must therefore follow the enum values starting from 1.
                    SelectTab((ETaskTabType)(i + 1));
                    return;
                }
            }
        }
        #endregion

        #region public
        /// <summary>
        /// Opens the screen on tab.
        /// </summary>
        public void ShowTab(ETaskTabType tab)
        {
            // Stored first, so that Show, which selects mCurTab, opens on this tab.
            mCurTab = tab;
            if (Singleton<UIManager>.Instance.IsShow(UIType.Task))
            {
                SelectTab(tab);
            }
            else
            {
                Singleton<UIManager>.Instance.ShowUI(UIType.Task);
            }
        }

        /// <summary>
        /// The task data was (re)loaded.
        /// </summary>
        public void FillData()
        {
            RefreshTaskList();
        }

        public void OnAddTask(List<uint> taskIDList)
        {
            // The ID lists go unused because the whole list is rebuilt.
            RefreshTaskList();
            SetMainLineTask();
        }

        public void OnChangeTask(List<uint> taskIDList)
        {
            RefreshTaskList();
            SetMainLineTask();
        }

        public void OnSubmitTask(uint taskID)
        {
            RefreshTaskList();
            SetMainLineTask();
        }

        /// <summary>
        /// The main screen's task guide gets the first main-line task not yet submitted, or 0.
        /// </summary>
        public void SetMainLineTask()
        {
            uint mainLineTaskID = 0;
            // This takes the first match in dictionary enumeration order, which is not a defined
            // order and not the lowest ID. Unaccepted main-line tasks also qualify, because only
            // claimed ones are skipped, and tasks missing from the config are ignored.
            foreach (TaskData data in Singleton<RoleTaskData>.Instance.GetTaskDataDict().Values)
            {
                TaskInfo info;
                if (Singleton<ConfigManager>.Instance.TaskConfig.GetInfoDict().TryGetValue(data.ID, out info) && info.type == (uint)ETaskTabType.MainLine && data.State != TaskState.Submit)
                {
                    mainLineTaskID = data.ID;
                    break;
                }
            }
            Singleton<UIManager>.Instance.MainUI.SetGuideMainLineTaskInfo(mainLineTaskID);
        }

        public void DailyReset()
        {
            RefreshTaskList();
        }
        #endregion

        #region private
        private void SelectTab(ETaskTabType tab)
        {
            mCurTab = tab;
            // Every toggle is set directly, so all other tabs switch off, and a tab outside the
            // array's range leaves every toggle off.
            int index = (int)tab - 1;
            for (int i = 0; i < TabToggleArray.Length; ++i)
            {
                TabToggleArray[i].value = (i == index);
            }
            RefreshTaskList();
            TaskScrollView.ResetPosition();
        }

        /// <summary>
        /// Only refreshed while shown; Show fills again.
        /// </summary>
        private void RefreshTaskList()
        {
            if (!Singleton<UIManager>.Instance.IsShow(UIType.Task))
            {
                return;
            }

            // The recommended row is refreshed whatever tab is open, because it draws on the tasks
            // of every tab.
            FillRecommendTask();

            List<TaskData> taskList = GetTabTaskList(mCurTab);
            foreach (UIDailyTaskItem item in mTaskItemList)
            {
                // All rows are hidden first, so rows left over from a longer list do not stay on
                // screen.
                item.gameObject.SetActive(false);
            }
            for (int i = 0; i < taskList.Count; ++i)
            {
                UIDailyTaskItem item = (i < mTaskItemList.Count) ? mTaskItemList[i] : AddTaskItem();
                // Named by position so the grid keeps the sorted order.
                item.name = string.Format("TaskItem{0:d3}", i);
                item.FillData(taskList[i].ID);
            }
            TaskGrid.repositionNow = true;
        }

        private UIDailyTaskItem AddTaskItem()
        {
            UIItemPrefabInfo prefabInfo = Singleton<ConfigManager>.Instance.UIItemPrefabConfig.GetInfo();
            GameObject go = NGUITools.AddChild(TaskGrid.gameObject, ResourcesManager.LoadPrefab(prefabInfo.TaskItem));
            UIDailyTaskItem item = go.GetComponent<UIDailyTaskItem>();
            item.CheckWidgets();
            item.Init();
            item.BindingEvent();
            item.Reset();
            mTaskItemList.Add(item);
            return item;
        }

        private List<TaskData> GetTabTaskList(ETaskTabType tab)
        {
            List<TaskData> taskList = new List<TaskData>();
            foreach (TaskData data in Singleton<RoleTaskData>.Instance.GetTaskDataDict().Values)
            {
                // Tasks not yet accepted never appear, and tasks missing from the config are
                // dropped.
                if (data.State == TaskState.NotAccept)
                {
                    continue;
                }
                TaskInfo info = Singleton<ConfigManager>.Instance.TaskConfig.GetInfo(data.ID);
                if (info != null && info.type == (uint)tab)
                {
                    taskList.Add(data);
                }
            }
            // For example, finished task 12, under-way task 3 and claimed task 1 sort as 12, 3, 1.
            // Tasks in the same state sort by ascending ID.
            taskList.Sort(CompareTask);
            return taskList;
        }

        private static int GetStateOrder(TaskState state)
        {
            switch (state)
            {
                case TaskState.Finish:
                    return 0;
                case TaskState.Doing:
                    return 1;
                default:
                    // Every other state, including a claimed task, sorts last.
                    return 2;
            }
        }

        private static int CompareTask(TaskData x, TaskData y)
        {
            int order = GetStateOrder(x.State).CompareTo(GetStateOrder(y.State));
            return (order != 0) ? order : x.ID.CompareTo(y.ID);
        }

        /// <summary>
        /// The first recommended task not yet claimed: finished before under way, then by ID.
        /// </summary>
        private void FillRecommendTask()
        {
            List<TaskData> recommendList = new List<TaskData>();
            foreach (TaskData data in Singleton<RoleTaskData>.Instance.GetTaskDataDict().Values)
            {
                // Only under-way and finished tasks qualify, so claimed and unaccepted tasks are
                // never recommended.
                if (data.State != TaskState.Doing && data.State != TaskState.Finish)
                {
                    continue;
                }
                TaskInfo info = Singleton<ConfigManager>.Instance.TaskConfig.GetInfo(data.ID);
                // Only a top value of exactly 1 marks a task as recommended.
                if (info != null && info.top == 1)
                {
                    recommendList.Add(data);
                }
            }

            if (recommendList.Count > 0)
            {
                // After sorting, the first entry is a finished task if there is one, with the
                // lowest ID among those in its state.
                recommendList.Sort(CompareTask);
                RecommendTaskItem.FillData(recommendList[0].ID);
            }
            else
            {
                RecommendTaskItem.RecommendTaskOverTips();
            }
        }
        #endregion
    }
}
