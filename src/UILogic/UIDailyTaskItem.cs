/*
 * Fills one daily task row from the task config and the player's task state: the progress text,
 * the award button, and a completed or unfinished marker.
 */
namespace UILogic
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    public class UIDailyTaskItem : UITaskItemBase
    {
        public GameObject CompleteGO;
        public GameObject UnfinishGO;

        public override void CheckWidgets()
        {
            base.CheckWidgets();
        }

        public override void FillData(uint id)
        {
            base.gameObject.SetActive(true);
            this.mID = id;
            Config.TaskInfo info = Common.Singleton<Config.ConfigManager>.Instance.TaskConfig.GetInfo(id);
            Data.TaskData taskData = Common.Singleton<Data.RoleTaskData>.Instance.GetTaskData(id);
            // The first ';'-separated field of progressDesc is the target count, and
            // Convert.ToUInt32 throws if that field is not a number.
            List<string> progressString = Global.AnalyzeStr(info.progressDesc, ';');
            uint totalProgress = System.Convert.ToUInt32(progressString[0]);
            // Progress is capped at the target, so 12 against a target of 10 shows 10/10.
            uint curProgress = (taskData.Progress <= totalProgress) ? taskData.Progress : totalProgress;
            switch (taskData.State)
            {
                case Data.TaskState.Unfinish:
                    this.AwardButton.gameObject.SetActive(false);
                    this.CompleteGO.SetActive(false);
                    this.UnfinishGO.SetActive(true);
                    break;

                // A finished task shows full progress and its award button; End shows the
                // completed marker instead.
                case Data.TaskState.Finish:
                    curProgress = totalProgress;
                    this.AwardButton.gameObject.SetActive(true);
                    this.CompleteGO.SetActive(false);
                    this.UnfinishGO.SetActive(false);
                    break;

                case Data.TaskState.End:
                    curProgress = totalProgress;
                    this.AwardButton.gameObject.SetActive(false);
                    this.CompleteGO.SetActive(true);
                    this.UnfinishGO.SetActive(false);
                    break;
            }
            string nameColor = this.GetProgressNormalColor();
            if (taskData.State == Data.TaskState.Unfinish)
            {
                // Unfinished rows show the count in red inside the name colour. The inner [-]
                // closes the red tag and the outer one closes the name colour, as in
                // [ffd03f]Name([ff0000]3/10[-])[-].
                this.NameLabel.text = string.Format("{0}{1}({2}{3}/{4}[-])[-]", new object[] { nameColor, info.name, "[ff0000]", curProgress, totalProgress });
            }
            else
            {
                this.NameLabel.text = string.Format("{0}{1}({2}/{3})[-]", new object[] { nameColor, info.name, curProgress, totalProgress });
            }
            this.FillRewardInfo(this.mID);
        }

        public override string GetProgressNormalColor()
        {
            return "[ffd03f]";
        }
    }
}
