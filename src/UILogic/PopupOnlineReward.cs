/*
 * Drives the online-time reward popup. InitUIInfo takes the current reward index, the remaining
 * seconds and the reward groups, builds one list item per group, marks the current item and starts
 * a one-second countdown. Each tick lowers mCurCountdown and refreshes every item and the main UI
 * icon. At zero it stops the timer and enables the award button. Clicking award before zero only
 * shows a tip; at zero it shows the wait popup and sends a client event. AwardSuccess then moves
 * to the next index and restarts the countdown, or hides the popup when the index is not positive.
 */
using System;
using System.Collections.Generic;
using Common;
using Config;
using Logic;
using LuaScript;
using UnityEngine;

namespace UILogic
{
    public class PopupOnlineReward : PopupBase
    {
        public UIButton CloseButton;
        public UIButton TipsButton;
        public UIScrollView ScrollView;
        public UIGrid Grid;
        public UIButtonEx AwardButton;

        /// <summary>
        /// Index of the reward currently counting down; items are matched against it through their
        /// Index.
        /// </summary>
        private int mCurIndex = 0;
        /// <summary>
        /// Countdown clamps it at zero and reads it through CurCountdown for the main UI.
        /// </summary>
        private int mCurCountdown = 0;         // unit: second

        /// <summary>
        /// Items created by AddItem in reward-group order; DestroyAllItem destroys their
        /// GameObjects and empties the list.
        /// </summary>
        private List<UIOnlineGoodsItem> mGoodsItemList = new List<UIOnlineGoodsItem>();

        public int CurCountdown
        {
            get { return mCurCountdown; }
        }

        public override void CheckWidgets()
        {
        }

        public override void Init()
        {
        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(CloseButton.gameObject).onClick = OnClickClose;
            UIEventListenerEx.Get(TipsButton.gameObject).onClick = OnClickTips;
            UIEventListenerEx.Get(AwardButton.gameObject).onClick = OnClickAward;
        }

        public override void Reset()
        {
        }

        public override void RegisterEvent()
        {
        }

        /// <summary>
        /// Runs after the hide completes and tells the Lua side that the popup has closed.
        /// </summary>
        protected override void CompleteHideCallback()
        {
            Singleton<CallLuaMethod>.Instance.CloseOnlineRewardPopup();
        }

        private void OnClickClose(GameObject go)
        {
            Hide();
        }

        private void OnClickTips(GameObject go)
        {
            SingleInfo info = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
            Singleton<PopupManager>.Instance.TipsPopup.ShowTips(info.OnlineRewardTips);
        }

        private void OnClickAward(GameObject go)
        {
            // While time remains, only a configured tip is shown and nothing is sent.
            if (mCurCountdown > 0)
            {
                SingleInfo info = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
                FlyTips.ShowSingle(info.AwardOnlineTips);
            }
            else
            {
                // The wait popup stays up until AwardSuccess hides it.
                Singleton<PopupManager>.Instance.ShowPopup(PopupType.Wait);
                Singleton<ActivityManager>.Instance.OnClientEvent(20u, 3u, string.Empty);
            }
        }

        private void UpdateAwardButtonState()
        {
            if (mCurCountdown > 0)
            {
                AwardButton.isEnabled = false;
            }
            else
            {
                AwardButton.isEnabled = true;
            }
        }

        private void AddItem(int index, int sumTime, RewardGoodsInfo info)
        {
            UIItemPrefabInfo itemInfo = Singleton<ConfigManager>.Instance.UIItemPrefabConfig.GetInfo();
            // Instantiates the item prefab named in config under Grid, then runs the same setup
            // sequence that popups use, before filling it with data.
            GameObject go = NGUITools.AddChild(Grid.gameObject, ResourcesManager.LoadPrefab(itemInfo.OnlineGoodsItem));
            UIOnlineGoodsItem goodsItem = go.GetComponent<UIOnlineGoodsItem>();
            goodsItem.CheckWidgets();
            goodsItem.Init();
            goodsItem.BindingEvent();
            goodsItem.Reset();
            goodsItem.FillData(index, sumTime, info);
            mGoodsItemList.Add(goodsItem);
        }

        private void DestroyAllItem()
        {
            foreach (UIOnlineGoodsItem item in mGoodsItemList)
            {
                UnityEngine.Object.Destroy(item.gameObject);
            }
            mGoodsItemList.Clear();
        }

        private void FillRewardInfo(ActivityZaiXian.RewardGroup[] rewardArray)
        {
            // An empty array leaves the current items in place; otherwise all old items are
            // destroyed before the rebuild.
            if (rewardArray.Length > 0)
            {
                DestroyAllItem();
            }

            List<RewardGoodsInfo> rewardInfoList = new List<RewardGoodsInfo>();
            foreach (ActivityZaiXian.RewardGroup groupItem in rewardArray)
            {
                ActivityZaiXian.RewardGroup rewardGroup = groupItem;
                // One list is reused for every group; entries are gathered as props first, then
                // tanks, then gold if it is positive.
                rewardInfoList.Clear();
                foreach (ActivityZaiXian.ItemInfo item in rewardGroup.reward.items)
                {
                    RewardGoodsInfo propInfo = Global.GetPropInfo(item.id, item.count);
                    rewardInfoList.Add(propInfo);
                }
                foreach (ActivityZaiXian.ItemInfo tankInfo in rewardGroup.reward.tanks)
                {
                    RewardGoodsInfo tankReward = Global.GetTankInfo(tankInfo.id, tankInfo.count);
                    rewardInfoList.Add(tankReward);
                }
                if (rewardGroup.reward.gold > 0)
                {
                    RewardGoodsInfo goldInfo = Global.GetGoldInfo((UInt32)rewardGroup.reward.gold);
                    rewardInfoList.Add(goldInfo);
                }

                // Only the first gathered entry is shown per group. A group with props shows its
                // first prop, not its tanks or gold, and each group must yield at least one entry.
                AddItem(rewardGroup.index, rewardGroup.req_time, rewardInfoList[0]);
            }

            // Asks the grid to lay out the newly added children.
            Grid.repositionNow = true;

            int lastIndex = mGoodsItemList.Count - 1;
            // The last item's arrow is hidden, since no later reward follows it.
            mGoodsItemList[lastIndex].HideArrow();
        }

        public void InitUIInfo(ActivityZaiXian.InitInfo initInfo)
        {
            mCurIndex = initInfo.index;
            mCurCountdown = initInfo.surplus_sec;

            FillRewardInfo(initInfo.rewards);

            // Order matters: the items must exist before SetCurItemAwardState looks them up, and
            // mCurCountdown must be set before the button state is computed.
            SetCurItemAwardState();
            StartCountdown();
            UpdateAwardButtonState();
        }

        private void SetCurItemAwardState()
        {
            foreach (UIOnlineGoodsItem item in mGoodsItemList)
            {
                if (mCurIndex == item.Index)
                {
                    item.SetAwardState();
                    break;
                }
            }
        }

        public void AwardSuccess(int index, int surplusSeconds)
        {
            Singleton<PopupManager>.Instance.HidePopup(PopupType.Wait);

            mCurIndex = index;
            mCurCountdown = surplusSeconds;

            // A positive index means another reward follows. For example, index 3 marks item 3 as
            // current and hides the timer on item 2, the one just claimed. Zero or less closes the
            // popup.
            if (mCurIndex > 0)
            {
                SetCurItemAwardState();
                StartCountdown();
                foreach (UIOnlineGoodsItem item in mGoodsItemList)
                {
                    if (mCurIndex - 1 == item.Index)
                    {
                        item.HideTime();
                        break;
                    }
                }
            }
            else
            {
                Hide();
            }

            UpdateAwardButtonState();
        }

        private void StartCountdown()
        {
            Singleton<TimerManager>.Instance.CreateTimer(Countdown, 0.0f, 1.0f);
        }

        /// <summary>
        /// Example: with 2 seconds left and a delta of 5, the count clamps to 0 rather than -3, so
        /// neither the items nor the main UI ever get a negative time.
        /// </summary>
        private void Countdown(Int32 deltaSeconds/*unit:second*/)
        {
            mCurCountdown -= deltaSeconds;
            if (mCurCountdown < 0)
            {
                mCurCountdown = 0;
            }

            RefreshItem();
            Singleton<UIManager>.Instance.MainUI.FuncIconScript.RefreshOnlineRewardTime();
            // Reaching zero stops this callback, lights the main UI reward icon and enables
            // claiming.
            if (mCurCountdown <= 0)
            {
                Singleton<TimerManager>.Instance.KillTimer(Countdown);
                Singleton<UIManager>.Instance.MainUI.FuncIconScript.SetOnlineRewardEffectState(true);
                UpdateAwardButtonState();
            }
        }

        private void RefreshItem()
        {
            foreach (UIOnlineGoodsItem item in mGoodsItemList)
            {
                item.UpdateItem(mCurIndex, mCurCountdown);
            }
        }
    }
}
