/*
 * Shows a list of day-by-day rewards for a daily sign-in activity and tracks which day can be
 * claimed. FillData rebuilds the grid from an ActivityJianShou.InitInfo. For each reward it
 * creates one UIKeepPossyItem, runs the CheckWidgets, Init, BindingEvent and Reset sequence, then
 * calls that item's FillData. DailyReset and AwardSuccess later update the existing items in
 * place. Each of FillData, DailyReset and a matched AwardSuccess ends in RefreshHasNewEffect,
 * which sets or clears a marker on the ActivityNotice panel. An item's claim click shows a Wait
 * popup, and AwardSuccess hides it.
 */
using System.Collections.Generic;
using UnityEngine;
using Logic;
using Config;
using Common;

namespace UILogic
{
    /// <summary>
    /// 名称：每日签到活动
    /// 描述：
    /// 功能：
    /// </summary>
    public class UIKeepPossy : UIBase
    {
        // = Binding Start =
        public UIButton CloseButton;
        public UILabel DateLabel;
        public UIButton TipsButton;
        public UIScrollView ScrollView;
        public UIGrid Grid;
        // = Binding End =

        /// <summary>
        /// item链表
        /// </summary>
        private List<UIKeepPossyItem> mKeepPossyItemList = new List<UIKeepPossyItem>();

        #region 继承UIBase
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
        }

        public override void Reset()
        {
        }

        public override void RegisterEvent()
        {
        }

        public override void Hide()
        {
            // Puts the scrollbar back at 0 before hiding, so the list does not reopen at its old
            // scroll position; a vertical scrollbar must be assigned to the scroll view.
            ScrollView.verticalScrollBar.value = 0;
            base.Hide();
        }
        #endregion 继承UIBase

        /// <summary>
        /// 点击关闭
        /// </summary>
        private void OnClickClose(GameObject go)
        {
            // Closing opens the ActivityNotice panel rather than only hiding this one.
            UIManager.Instance.ShowUI(UIType.ActivityNotice);
        }

        /// <summary>
        /// 点击提示
        /// </summary>
        private void OnClickTips(GameObject go)
        {
            SingleInfo info = ConfigManager.Instance.SingleConfig.GetInfo();
            PopupManager.Instance.TipsPopup.ShowTips(info.KeepPossyTips);
        }

        /// <summary>
        /// 添加item
        /// </summary>
        private void AddItem(uint alreadyAwardDays, bool todayCanAward, ActivityJianShou.RewardInfo info)
        {
            UIItemPrefabInfo prefabInfo = ConfigManager.Instance.UIItemPrefabConfig.GetInfo();
            // The item prefab named by KeepPossyItem is created as a child of the grid so UIGrid
            // can lay it out. It then goes through the same four setup calls as a panel, and these
            // must come before FillData.
            GameObject go = NGUITools.AddChild(Grid.gameObject, ResourcesManager.LoadPrefab(prefabInfo.KeepPossyItem));
            UIKeepPossyItem item = go.GetComponent<UIKeepPossyItem>();
            item.CheckWidgets();
            item.Init();
            item.BindingEvent();
            item.Reset();

            // alreadyAwardDays and todayCanAward are the same for every item; only the reward info
            // differs per item.
            item.FillData(alreadyAwardDays, todayCanAward, info);

            mKeepPossyItemList.Add(item);
        }

        /// <summary>
        /// 清楚所有item
        /// </summary>
        private void DestroyAllItem()
        {
            foreach (var item in mKeepPossyItemList)
            {
                GameObject.Destroy(item.gameObject);
            }

            mKeepPossyItemList.Clear();
        }

        /// <summary>
        /// 填充ui信息
        /// </summary>
        public void FillData(ActivityJianShou.InitInfo initInfo)
        {
            DateLabel.text = initInfo.bg_time + "-" + initInfo.ed_time;

            // Old items are destroyed only when the new data has rewards. With an empty reward
            // array the previous items stay and nothing is added.
            if (initInfo.reward.Length > 0)
            {
                DestroyAllItem();
            }
                        
            foreach (var info in initInfo.reward)
            {
                // reward_index is passed as the number of days already claimed, and can_reward as
                // the flag for whether today can still be claimed.
                AddItem(initInfo.reward_index, initInfo.can_reward, info);
            }

            // Asks UIGrid to lay out the newly added children on its next update.
            Grid.repositionNow = true;

            RefreshHasNewEffect();
        }

        /// <summary>
        /// 日期重置
        /// </summary>
        public void DailyReset(uint alreadyAwardDays, bool todayCanAward)
        {
            foreach (var item in mKeepPossyItemList)
            {
                // Only the claim state of each item is recomputed. The rewards stay as FillData
                // built them, so FillData must have run for there to be anything to update.
                item.SetItemState(alreadyAwardDays, todayCanAward);
            }

            RefreshHasNewEffect();
        }

        /// <summary>
        /// 刷新是否有服新特效
        /// </summary>
        public void RefreshHasNewEffect()
        {
            bool isShow = false;
            // Stops at the first claimable item. An empty list leaves isShow false and clears the
            // marker.
            for(int i=0; i<mKeepPossyItemList.Count; i++)
            {
                if(mKeepPossyItemList[i].IsCanAward)
                {
                    isShow = true;
                    break;
                }
            }

            if(isShow)
            {
                // 13u is passed unchanged to SetActivityEffect; UIKeepPossyItem.OnClickAward sends
                // the same number to ActivityManager.
                UIManager.Instance.ActivityNoticeUI.SetActivityEffect(13u, true);
            }
            else
            {
                UIManager.Instance.ActivityNoticeUI.SetActivityEffect(13u, false);
            }
        }

        /// <summary>
        /// 领奖成功
        /// </summary>
        public void AwardSuccess(uint days)
        {
            // The Wait popup was opened by UIKeepPossyItem.OnClickAward. It is hidden first, so it
            // also closes when days matches no item.
            PopupManager.Instance.HidePopup(PopupType.Wait);

            foreach(var item in mKeepPossyItemList)
            {
                // Items are matched by their Days value, not by list position, and only the first
                // match is updated.
                if(days == item.Days)
                {
                    item.SetAlreadyAward();
                    RefreshHasNewEffect();
                    return;
                }
            }

            // Reached only when no item has this day number; the notice marker is not refreshed in
            // that case.
            Output.Error(string.Format("UIKeepPossy.SetAlreadyAward(), days={0} is error", days));
        }
    }

    /// <summary>
    /// 每日签到奖励项
    /// </summary>
    public class UIKeepPossyItem : UIItemBase
    {
        // = Binding Start =
        public UILabel DaysLabel;
        /// <summary>
        /// Reward slots are filled in order: items first, then tanks, then gold. Trailing slots
        /// that get no reward are hidden.
        /// </summary>
        public SingleGoodsGO[] GoodsGOArray;
        public UIButton AwardButton;
        public UISprite AlreadyAwardSprite;
        public UILabel TipsLabel;
        // = Binding End =

        /// <summary>
        /// 是否可以领奖
        /// </summary>
        private bool mIsCanAward = false;

        /// <summary>
        /// 天数
        /// </summary>
        private uint mDays = 0;

        /// <summary>
        /// Read by UIKeepPossy.RefreshHasNewEffect to decide whether the notice marker shows.
        /// </summary>
        public bool IsCanAward
        {
            get { return mIsCanAward; }
        }

        /// <summary>
        /// Set from RewardInfo.index in FillData. UIKeepPossy.AwardSuccess matches the returned
        /// days against it.
        /// </summary>
        public uint Days
        {
            get { return mDays; }
        }

        #region 继承UIItem
        public override void CheckWidgets()
        {
            foreach(var goods in GoodsGOArray)
            {
            }
        }

        public override void Init()
        {
        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(AwardButton.gameObject).onClick = OnClickAward;
        }

        public override void Reset()
        {
        }
        #endregion 继承UIItem

        /// <summary>
        /// 点击领取
        /// </summary>
        private void OnClickAward(GameObject go)
        {
            PopupManager.Instance.ShowPopup(PopupType.Wait);
            // Sends this item's day number as a string. UIKeepPossy.AwardSuccess later finds the
            // item by comparing the returned days with Days.
            ActivityManager.Instance.OnClientEvent(13u, 3u, mDays.ToString());
        }

        /// <summary>
        /// 填充奖励信息
        /// </summary>
        private void FillRewardInfo(ActivityJianShou.RewardInfo info)
        {
            // 道具
            int num = 0;
            foreach (var param in info.items)
            {
                // num counts filled slots across all three reward kinds, and each kind continues
                // from where the previous one stopped. For example, 2 items and 1 tank fill slots
                // 0, 1 and 2, and gold would then take slot 3.
                GoodsGOArray[num++].InitGoods(EGoodsType.Prop, param.id, (ulong)param.count);
            }

            // 坦克
            foreach (var param in info.tanks)
            {
                GoodsGOArray[num++].InitGoods(EGoodsType.Tank, param.id, (ulong)param.count);
            }

            // 金币
            if(info.gold > 0)
            {
                // Gold is shown only when positive and uses id 0. The amount is cast to uint
                // before being widened to ulong.
                GoodsGOArray[num++].InitGoods(EGoodsType.Gold, 0U, (ulong)(uint)info.gold);
            }

            // 设置是否显示
            for(int i=num; i<GoodsGOArray.Length; i++)
            {
                GoodsGOArray[i].gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// 填充
        /// </summary>
        public void FillData(uint alreadyAwardDays, bool todayCanAward, ActivityJianShou.RewardInfo info)
        {
            // mDays must be set before SetItemState, which compares it against alreadyAwardDays.
            mDays = info.index;
            
            SetItemState(alreadyAwardDays, todayCanAward);
            
            FillRewardInfo(info);
        }

        /// <summary>
        /// 设置Item状态
        /// </summary>
        public void SetItemState(uint alreadyAwardDays, bool todayCanAward)
        {
            SingleInfo info = ConfigManager.Instance.SingleConfig.GetInfo();
            // The button, tip label and claimed sprite are all recomputed from scratch on each
            // call. The claimed sprite shows for every day up to and including alreadyAwardDays.
            // WhatDay is a format string filled with this item's day number.
            DaysLabel.text = string.Format(info.WhatDay, mDays);

            // 可以领取
            if(todayCanAward && mDays == alreadyAwardDays + 1)
            {
                // Only the day right after the last claimed one is claimable, and only while
                // todayCanAward is true. For example, with 3 days claimed, day 4 gets the button.
                mIsCanAward = true;
                AwardButton.gameObject.SetActive(true);
            }
            else
            {
                mIsCanAward = false;
                AwardButton.gameObject.SetActive(false);
            }

            // 明日可领
            if(todayCanAward && mDays == alreadyAwardDays + 2)
            {
                // The tip marks the next day to become claimable. With 3 days claimed, that is day
                // 5 while today can still be claimed (this branch), or day 4 when it cannot (the
                // branch below).
                TipsLabel.gameObject.SetActive(true);
            }
            else if(!todayCanAward && mDays == alreadyAwardDays + 1)
            {
                TipsLabel.gameObject.SetActive(true);
            }
            else
            {
                TipsLabel.gameObject.SetActive(false);
            }

            // 是否已经领过了
            AlreadyAwardSprite.gameObject.SetActive(mDays <= alreadyAwardDays);

        }

        /// <summary>
        /// 设置已经领取
        /// </summary>
        public void SetAlreadyAward()
        {
            // Sets the claimed look without using alreadyAwardDays. Other items keep their current
            // states until the next SetItemState call.
            mIsCanAward = false;
            AwardButton.gameObject.SetActive(false);
            TipsLabel.gameObject.SetActive(false);
            AlreadyAwardSprite.gameObject.SetActive(true);
        }
    }
}
