/*
 * Drives the seven-day level reward panel. Init builds one UI7DaysAwardItem per level reward
 * config entry and gives each entry a single bit. FillData then pushes the activity state,
 * completion mask, claim mask and remaining time into the panel and its items. Two kinds of timers
 * share mSurplusTime: CountdownByMinute and CountdownBySecond lower it from FillData onward and
 * keep running while hidden. The label timers, one started in Show and all four killed in Hide,
 * only redraw the label from it. Role level changes refresh every item's level text until all
 * rewards are claimed.
 */
using UnityEngine;
using Common;
using Config;
using System.Collections.Generic;
using Data;


namespace UILogic
{
    public class UI7DaysAward : UIBase
    {
        public UIButton mCloseButton;
        public UIButton mTipsButton;
        public UILabel mSurplusTimeLabel;
        public UILabel mSketchLabel;
        public UIGrid mGrid;

        /// <summary>
        /// Remaining time set by FillData; lowered by each countdown tick's delta and never allowed
        /// below 0.
        /// </summary>
        private long mSurplusTime;
        /// <summary>
        /// Raw activity state compared against EActivityState values; only Open and Award get a
        /// countdown label and a sketch text.
        /// </summary>
        private uint mState;

        private string mActivitySurplusTimeStr = string.Empty; 
        private string mAwardSurplusTimeStr = string.Empty;

        private List<UI7DaysAwardItem> m7DaysAwardItemList = new List<UI7DaysAwardItem>();

        //////////////////////////////////////////////////////////////////////////

        public override void CheckWidgets()
        {
            
        }

        //////////////////////////////////////////////////////////////////////////

        public override void Init()
        {
            SingleInfo singleInfo = ConfigManager.Instance.SingleConfig.GetInfo();
            mActivitySurplusTimeStr = singleInfo.activitySurplusTime;
            mAwardSurplusTimeStr = singleInfo.awardSurplusTime;

            // Items are built here, so Init has to run before FillData, whose setters loop over
            // m7DaysAwardItemList and change nothing while it is empty.
            FillConfigData();
        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(mCloseButton.gameObject).onClick = OnClickClose;
            UIEventListenerEx.Get(mTipsButton.gameObject).onClick = OnClickTips;
        }

        public override void Reset()
        {

        }

        public override void RegisterEvent()
        {

            // Subscribed here and removed by SetUpLvlProgress once every item is claimed.
            Singleton<EventManager>.Instance.AddRoleLvlChanged(SetUpLvlProgress);
        }

        public override void Show()
        {
            base.Show();

            // The label timer is picked from mState and mSurplusTime as they stand when shown, so
            // the values from the last FillData decide which one runs.
            LaunchCountdownShow();
        }

        public override void Hide()
        {
            base.Hide();

            // Only the four label timers are killed; the value countdown keeps running, so
            // mSurplusTime is current when the panel is shown again.
            StopCountdownShow();
        }

        private void OnClickClose(GameObject go)
        {
            Singleton<UIManager>.Instance.ShowUI(UIType.ActivityNotice);
        }

        private void OnClickTips(GameObject go)
        {
            SingleInfo info = ConfigManager.Instance.SingleConfig.GetInfo();
            Singleton<PopupManager>.Instance.TipsPopup.ShowTips(info.sevenDaysTips);
        }

        private void LaunchCountdownShow()
        {
            switch (mState)
            {
                // Above 3600 the minute-label timer is used, which hands over to the second-label
                // timer once the value is 60 or less. For example, 7200 starts the minute-label
                // timer and 1800 starts the second-label timer directly. Both label timers are
                // created with the arguments 0 and 1 and redraw with the same format.
                case (uint)EActivityState.EActivityState_Open:
                {
                    //这里的倒计时格式化 因为有特殊情况 所以要单独写个的
                    if (mSurplusTime > 3600)
                    {
                        TimerManager.Instance.CreateTimer(ActivityCountdownByMinute, 0f, 1f);
                    }
                    else
                    {
                        TimerManager.Instance.CreateTimer(ActivityCountdownBySecond, 0f, 1f);
                    }
                    break;
                }
                case (uint)EActivityState.EActivityState_Award:
                {
                    if (mSurplusTime > 3600)
                    {
                        TimerManager.Instance.CreateTimer(AwardCountdownByMinute, 0f, 1f);
                    }
                    else
                    {
                        TimerManager.Instance.CreateTimer(AwardCountdownSecond, 0f, 1f);
                    }
                    break;
                }
                default:
                {
                    // States other than Open and Award log an error and start no label timer,
                    // leaving the label text as it was.
                    Output.Error(string.Format("UI7DaysAward.LaunchCountdownShow(), mState={0} is error", mState));
                    break;
                }
            }
        }

        private void StopCountdownShow()
        {
            TimerManager.Instance.KillTimer(ActivityCountdownByMinute);
            TimerManager.Instance.KillTimer(ActivityCountdownBySecond);
            TimerManager.Instance.KillTimer(AwardCountdownByMinute);
            TimerManager.Instance.KillTimer(AwardCountdownSecond);
        }

        private void BeginCountdown()
        {
            // Above 3600 the value is lowered by a timer created with 60 and 60f, otherwise by one
            // created with 0.1f and 1f; either way each tick subtracts the delta it receives.
            if (mSurplusTime > 3600)
            {
                TimerManager.Instance.CreateTimer(CountdownByMinute, 60, 60f);
            }
            else
            {
                TimerManager.Instance.CreateTimer(CountdownBySecond, 0.1f, 1f);
            }
        }

        private void CountdownByMinute(int deltaSeconds)
        {
            mSurplusTime -= deltaSeconds;
            if (mSurplusTime < 0)
            {
                mSurplusTime = 0;
            }

            // At 60 or less the minute timer kills itself and the second timer takes over. For
            // example, 3640 − 60 leaves 3580 and keeps going, while 100 − 60 = 40 switches.
            if (mSurplusTime <= 60)
            {
                TimerManager.Instance.KillTimer(CountdownByMinute);
                TimerManager.Instance.CreateTimer(CountdownBySecond, 0.1f, 1f);
            }
        }

        private void CountdownBySecond(int seconds)
        {
            mSurplusTime -= seconds;
            if (mSurplusTime < 0)
            {
                mSurplusTime = 0;
            }

            // At 0 the second timer stops, so the value stays at 0 until the next FillData.
            if (mSurplusTime <= 0)
            {
                mSurplusTime = 0;
                TimerManager.Instance.KillTimer(CountdownBySecond);
            }
        }

        private void ActivityCountdownByMinute(int deltaSeconds)
        {
            // Only redraws from mSurplusTime; the value itself is lowered by the CountdownByMinute
            // and CountdownBySecond timers, not here.
            mSurplusTimeLabel.text = string.Format(mActivitySurplusTimeStr, Global.ToFormatTime<long>(mSurplusTime));
            if (mSurplusTime <= 60)
            {
                TimerManager.Instance.KillTimer(ActivityCountdownByMinute);
                TimerManager.Instance.CreateTimer(ActivityCountdownBySecond, 0f, 1f);
            }
        }

        private void ActivityCountdownBySecond(int deltaSeconds)
        {
            mSurplusTimeLabel.text = string.Format(mActivitySurplusTimeStr, Global.ToFormatTime<long>(mSurplusTime));
            // Stops redrawing once the shared value reaches 0, leaving the last label text in
            // place.
            if (mSurplusTime <= 0)
            {
                TimerManager.Instance.KillTimer(ActivityCountdownBySecond);
            }
        }

        private void AwardCountdownByMinute(int deltaSeconds)
        {
            // Same pattern as the activity label timers, but formats with the award surplus
            // string.
            mSurplusTimeLabel.text = string.Format(mAwardSurplusTimeStr, Global.ToFormatTime<long>(mSurplusTime));
            if (mSurplusTime <= 60)
            {
                TimerManager.Instance.KillTimer(AwardCountdownByMinute);
                TimerManager.Instance.CreateTimer(AwardCountdownSecond, 0f, 1f);
            }
        }

        private void AwardCountdownSecond(int deltaSeconds)
        {
            mSurplusTimeLabel.text = string.Format(mAwardSurplusTimeStr, Global.ToFormatTime<long>(mSurplusTime));
            if (mSurplusTime <= 0)
            {
                TimerManager.Instance.KillTimer(AwardCountdownSecond);
            }
        }

        private void Add7DaysAwardItem(int stateBit, LvlRewardInfo info)
        {
            UIItemPrefabInfo uiItemPrefabInfo = ConfigManager.Instance.UIItemPrefabConfig.GetInfo();

            GameObject itemGO = NGUITools.AddChild(mGrid.gameObject, ResourcesManager.LoadPrefab(uiItemPrefabInfo.SevenDaysAwardItem));
            UI7DaysAwardItem item = itemGO.GetComponent<UI7DaysAwardItem>();
            // Runs the item's CheckWidgets, Init, BindingEvent and Reset before FillData, so its
            // tips text and click handler are set before it gets its bit and reward.
            item.CheckWidgets();
            item.Init();
            item.BindingEvent();
            item.Reset();

            item.FillData(stateBit, info);

            m7DaysAwardItemList.Add(item);
        }

        private void FillConfigData()
        {
            int i = 0;
            int index = 1;
            var lvlRewardInfoDict = ConfigManager.Instance.LvlRewardConfig.GetInfoDict();
            foreach(LvlRewardInfo info in lvlRewardInfoDict.Values)
            {
                // Each entry gets the next bit in enumeration order: the first 1, the second 2,
                // the third 4, up to 64 for a seventh. The masks given to FillData are tested
                // against these bits.
                int stateBit = index << i;
                Add7DaysAwardItem(stateBit, info);

                ++i;
            }

            // Asks the grid to lay the new items out on its next update.
            mGrid.repositionNow = true;
        }

        //------------------------------------------------------------------////------------------------------------------------////--------------------------------------------------
        // 公共方法

        /// <summary>
        /// 设置七日礼包数据
        /// </summary>
        /// <param name="state">7天活动未开启，    7天活动已开启，  已领取,   已过期</param>
        /// <param name="completeDegree">完成状态数据</param>
        /// <param name="awardProgress">领奖状态数据</param>
        /// <param name="surplusTime">剩余时间</param>
        public void FillData(uint state, uint completeDegree, uint awardProgress, long surplusTime)
        {
            mState = state;
            mSurplusTime = surplusTime;

            // Any running countdown is stopped first, so only one timer lowers the value.
            TimerManager.Instance.KillTimer(CountdownByMinute);
            TimerManager.Instance.KillTimer(CountdownBySecond);
            BeginCountdown();
            SetStateInfo();
            SetCompleteDegree(completeDegree);
            // Completion is applied before claims, and each setter redraws the item's widgets, so
            // the second call sees both flags. For example, completeDegree 3 and awardProgress 1
            // leave the first item claimed and the second claimable.
            SetAwardProgress(awardProgress);
        }

        public void RefreshIconEffect()
        {
            bool hasEffect = false;

            foreach(UI7DaysAwardItem item in m7DaysAwardItemList)
            {
                // CanAward means completed and not yet claimed, so one such item is enough to
                // light the entry's effect.
                if (item.CanAward)
                {
                    hasEffect = true;
                    break;
                }
            }

            Singleton<UIManager>.Instance.ActivityNoticeUI.SetActivityEffect((uint)EActivityItem.EAct_7Days, hasEffect);
        }

        private void SetStateInfo()
        {
            SingleInfo singleInfo = ConfigManager.Instance.SingleConfig.GetInfo();
            switch (mState)
            {
                case (uint)EActivityState.EActivityState_Open:
                {
                    mSketchLabel.text = singleInfo.sevenDaysActivityTips;
                    break;
                }
                case (uint)EActivityState.EActivityState_Award:
                {
                    mSketchLabel.text = singleInfo.activityDoneTips;
                    break;
                }
            }
        }

        public void SetCompleteDegree(uint completeDegree)
        {
            foreach(UI7DaysAwardItem item in m7DaysAwardItemList)
            {
                item.SetCompleteState(completeDegree);
            }
        }

        private void SetAwardProgress(uint awardProgress)
        {
            foreach (UI7DaysAwardItem item in m7DaysAwardItemList)
            {
                item.SetAwardState(awardProgress);
            }
        }

        public void AwardSuccess(uint awardIndex)
        {
            foreach(UI7DaysAwardItem item in m7DaysAwardItemList)
            {
                // Matches on the reward config Idx, not on list position; only the first match is
                // marked claimed.
                if (awardIndex == item.CurLvlRewardInfo.Idx)
                {
                    item.AwardSuccess();
                    return;
                }
            }

            Output.Error(string.Format("UI7DaysAward.AwardSuccess(), awardIndex={0} is error", awardIndex));
        }

        private void SetUpLvlProgress()
        {
            bool isFinish = true;

            foreach (UI7DaysAwardItem item in m7DaysAwardItemList)
            {
                item.SetLvlProgress();

                if (!item.AlreadyAward)
                {
                    isFinish = false;
                }
            }

            // With no items the loop is skipped and isFinish stays true, so the listener is
            // removed on the first level change.
            if (isFinish)
            {
                Singleton<EventManager>.Instance.RemoveRoleLvlChanged(SetUpLvlProgress);
            }
        }
    }
}
