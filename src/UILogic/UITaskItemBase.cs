namespace UILogic
{
    using System;
    using System.Collections.Generic;
    using Common;
    using Config;
    using Data;
    using Network;
    using UnityEngine;

    /// <summary>
    /// Base of the task rows: the name with the progress, the award button of a finished task and
    /// the reward goods of the task (exp, prestige, resources, props and tanks in that order, as
    /// many as there are slots).
    /// </summary>
    public class UITaskItemBase : UIItemBase
    {
        public UILabel NameLabel;
        public UIButton AwardButton;
        public RewardItem[] GoodsArray;

        /// <summary>
        /// 任务ID
        /// </summary>
        protected uint mID;

        public uint ID
        {
            get
            {
                return mID;
            }
        }

        public override void CheckWidgets()
        {
        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(AwardButton.gameObject).onClick = OnClickAward;
        }

        public override void Reset()
        {
            mID = 0;
            gameObject.SetActive(false);
        }

        /// <summary>
        /// Colour tag the name and progress are written in.
        /// </summary>
        public virtual string GetProgressNormalColor()
        {
            return "[ffffff]";
        }

        /// <summary>
        /// Name with "(progress/total)", the total being the first ';' field of progressDesc; the
        /// award button only for a finished task.
        /// </summary>
        public virtual void FillData(uint id)
        {
            gameObject.SetActive(true);
            mID = id;
            TaskInfo info = Singleton<ConfigManager>.Instance.TaskConfig.GetInfo(id);
            TaskData taskData = Singleton<RoleTaskData>.Instance.GetTaskData(id);

            NameLabel.gameObject.SetActive(true);
            List<string> progressString = Global.AnalyzeStr(info.progressDesc, ';');
            uint totalProgress;
            if (progressString != null && progressString.Count > 0 && uint.TryParse(progressString[0], out totalProgress))
            {
                uint curProgress = (taskData.State == TaskState.Finish || taskData.State == TaskState.End || taskData.Progress > totalProgress) ? totalProgress : taskData.Progress;
                NameLabel.text = string.Format("{0}{1}({2}/{3})[-]", GetProgressNormalColor(), info.name, curProgress, totalProgress);
            }
            else
            {
                NameLabel.text = GetProgressNormalColor() + info.name + "[-]";
            }

            AwardButton.gameObject.SetActive(taskData.State == TaskState.Finish);
            FillRewardInfo(id);
        }

        /// <summary>
        /// 填充奖励物品
        /// </summary>
        protected void FillRewardInfo(uint id)
        {
            TaskInfo info = Singleton<ConfigManager>.Instance.TaskConfig.GetInfo(id);
            List<RewardGoodsInfo> goodsList = new List<RewardGoodsInfo>();
            if (info.RewardExp > 0)
            {
                goodsList.Add(Global.GetExpInfo(info.RewardExp));
            }
            if (info.RewardPrestige > 0)
            {
                goodsList.Add(Global.GetPrestigeInfo(info.RewardPrestige));
            }
            AddResGoods(goodsList, EResStoreType.Iron, info.RewardIron);
            AddResGoods(goodsList, EResStoreType.HeavyOil, info.RewardOil);
            AddResGoods(goodsList, EResStoreType.Nickel, info.RewardLead);
            AddResGoods(goodsList, EResStoreType.DU, info.RewardTi);
            AddResGoods(goodsList, EResStoreType.Amethyst, info.RewardCry);
            List<RewardGoodsInfo> propList = Global.GetPropList(info.RewardItem, '=', ';');
            if (propList != null)
            {
                goodsList.AddRange(propList);
            }
            List<RewardGoodsInfo> tankList = Global.GetTankList(info.RewardTank, '=', ';');
            if (tankList != null)
            {
                goodsList.AddRange(tankList);
            }

            for (int i = 0; i < GoodsArray.Length; ++i)
            {
                if (i < goodsList.Count)
                {
                    GoodsArray[i].gameObject.SetActive(true);
                    GoodsArray[i].FillRewardData(goodsList[i]);
                }
                else
                {
                    GoodsArray[i].gameObject.SetActive(false);
                }
            }
        }

        private void AddResGoods(List<RewardGoodsInfo> goodsList, EResStoreType resType, ulong count)
        {
            if (count > 0)
            {
                goodsList.Add(Global.GetResInfo((uint)resType, count));
            }
        }

        /// <summary>
        /// 领取奖励
        /// </summary>
        protected void OnClickAward(GameObject go)
        {
            Singleton<PopupManager>.Instance.ShowPopup(PopupType.Wait);
            Singleton<NetworkClient>.Instance.SendMsgSubmitTask(mID);
        }

        /// <summary>
        /// 前往: the task's Lua go-to opens where the task is done.
        /// </summary>
        protected void OnClickGoto(GameObject go)
        {
            Singleton<LuaScript.CallLuaMethod>.Instance.TaskGoTo(mID);
        }
    }
}
