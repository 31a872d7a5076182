/*
 * Drives the recharge sign-in activity window: a list of day rows built from server data, a reward
 * box and a claim button. InitUIInfo stores the day, re-sign-in and gold settings before building
 * rows. Each day row reads these values back through the UIManager's RechargeRewardUI while it is
 * built and refreshed. Later server replies update those fields and call SetDoingInfo or
 * SetAwardEnabled, keeping the rows, the claim button and the notice icon in step. Claim and
 * re-sign-in requests go through ActivityManager, with the wait popup shown until a reply hides
 * it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Common;
using Config;
using Data;
using Network;
using Logic;

namespace UILogic
{
    public class UIRechargeReward : UIBase
    {
        public UIButton CloseButton;

        public UIButton BoxButton;
        public UILabel DateLabel;
        public UIButton TipsButton;

        public UIScrollView ScrollView;
        public UIGrid Grid;

        public UIButton RechargeButton;
        public UIButtonEx AwardButton;

        /// <summary>
        /// Server's current day; the row with this day number gets the selected background.
        /// </summary>
        private int mCurDays = 0;
        /// <summary>
        /// Gold step per re-sign-in; a row multiplies it by one more than ReSignInCount.
        /// </summary>
        private int mReSignInParam = 0;
        private int mReSignInCount = 0;
        /// <summary>
        /// Recharge amount a day needs to count as done.
        /// </summary>
        private int mReqGold = 0;
        /// <summary>
        /// Day number currently marked as the target; SetDoingInfo shows the doing label on that
        /// row.
        /// </summary>
        private int mRechargeTargetIndex = 0;
        /// <summary>
        /// Box contents, rebuilt by SetBoxInfo and passed unchanged to the goods popup by
        /// OnClickBox.
        /// </summary>
        private List<RewardGoodsInfo> mGoodsList = new List<RewardGoodsInfo>();

        public int CurDays
        {
            get { return mCurDays; }
        }

        public int ReSignInParam
        {
            get { return mReSignInParam; }
        }

        public int ReSignInCount
        { 
            get { return mReSignInCount; }
        }

        public int ReqGold
        {
            get { return mReqGold; }
        }

        public int RechargeTargetIndex
        {
            get { return mRechargeTargetIndex; }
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
            UIEventListenerEx.Get(BoxButton.gameObject).onClick = OnClickBox;
            UIEventListenerEx.Get(TipsButton.gameObject).onClick = OnClickTips;
            UIEventListenerEx.Get(RechargeButton.gameObject).onClick = OnClickRecharge;
            UIEventListenerEx.Get(AwardButton.gameObject).onClick = OnClickAward;
        }

        public override void Reset()
        {
        }

        public override void RegisterEvent()
        {
        }

        public override void Show()
        {
            base.Show();
            ScrollView.verticalScrollBar.value = 0;
        }

        void OnClickClose(GameObject go)
        {
            Singleton<UIManager>.Instance.ShowUI(UIType.ActivityNotice);
        }

        void OnClickBox(GameObject go)
        {
            Singleton<PopupManager>.Instance.CommonGoodsPopup.ShowCommonGoods(mGoodsList);
        }

        void OnClickTips(GameObject go)
        {
            var config = Singleton<ConfigManager>.Instance.SingleConfig;
            var info = config.GetInfo();
            Singleton<PopupManager>.Instance.TipsPopup.ShowTips(info.RechargeRewardTips);
        }

        void OnClickRecharge(GameObject go)
        {
            Singleton<UIManager>.Instance.ShowUI(UIType.Recharge);
        }

        void OnClickAward(GameObject go)
        {
            // The wait popup stays up until AwardSuccess hides it.
            Singleton<PopupManager>.Instance.ShowPopup(PopupType.Wait);
            Singleton<ActivityManager>.Instance.OnClientEvent((uint)ActivityMsgId.ChongZhiQianDao, (uint)GameProto.ActivityEvent.Get, string.Empty);
        }

        List<UIRechargeRewardItem> mItemList = new List<UIRechargeRewardItem>();
        /// <summary>
        /// Destroys every row object and empties the list, so FillData can rebuild from scratch.
        /// </summary>
        void DestroyAllItem()
        {
            foreach(var item in mItemList)
            {
                UnityEngine.Object.Destroy(item.gameObject);
            }
            mItemList.Clear();
        }

        private void AddItem(int days, int rechargeCount)
        {
            var uiItemPrefabConfig = Singleton<ConfigManager>.Instance.UIItemPrefabConfig;
            var uiItemPrefabInfo = uiItemPrefabConfig.GetInfo();
            GameObject go = NGUITools.AddChild(Grid.gameObject, ResourcesManager.LoadPrefab(uiItemPrefabInfo.RechargeRewardItem));

            UIRechargeRewardItem item = go.GetComponent<UIRechargeRewardItem>();
            item.CheckWidgets();
            item.Init();
            item.BindingEvent();
            item.Reset();
            item.FillData(days, rechargeCount);
            mItemList.Add(item);
        }

        private void FillData(int sumDays, int[] rechargeRecordArray)
        {
            //根据总签到天数、充值记录
            DestroyAllItem();
            int index = 0;
            // Day numbers start at 1 while records start at 0, so day i reads record i-1. For
            // example, sumDays 3 with records 10, 0, 5 gives day 1 → 10, day 2 → 0 and day 3 → 5;
            // the array needs at least sumDays entries.
            for (int i = 1; i <= sumDays; ++i)
            {
                int rechargeCount = rechargeRecordArray[index++];
                AddItem(i, rechargeCount);
            }
            Grid.repositionNow = true;
        }

        private void SetBoxInfo(ActivityChongZhiQianDao.RewardInfo boxInfo)
        {
            // Rebuilt in a fixed order: items, then tanks, then gold only when above 0.
            mGoodsList.Clear();
            foreach (var param in boxInfo.items)
            {
                RewardGoodsInfo info = Global.GetPropInfo((uint)param.id, (uint)param.count);
                mGoodsList.Add(info);
            }
            foreach (var param in boxInfo.tanks)
            {
                RewardGoodsInfo info = Global.GetTankInfo((uint)param.id, (uint)param.count);
                mGoodsList.Add(info);
            }
            if (boxInfo.gold > 0)
            {
                RewardGoodsInfo info = Global.GetGoldInfo((uint)boxInfo.gold);
                mGoodsList.Add(info);
            }
        }

        private void SetDoingInfo()
        {
            foreach (var item in mItemList)
            {
                // The button state is recomputed first because it depends on RechargeTargetIndex,
                // which callers change before calling this.
                item.SetReSignInButtonState();
                // Only the row whose day equals the target index can show the doing label, and
                // SetDoingVisible still hides it on rows that are already done.
                if (mRechargeTargetIndex == item.Days)
                {
                    item.SetDoingVisible(true);
                }
                else
                {
                    item.SetDoingVisible(false);
                }
            }
        }

        private void SetAwardEnabled(bool canAward)
        {
            // The notice window's activity effect follows the claim button state.
            AwardButton.isEnabled = canAward;
            RefreshIconEffect(canAward);
        }

        void RefreshIconEffect(bool isShow)
        {
            Singleton<UIManager>.Instance.ActivityNoticeUI.SetActivityEffect((uint)ActivityMsgId.ChongZhiQianDao, isShow);
        }


        /// <summary>
        /// 数据初始化
        /// </summary>
        public void InitUIInfo(ActivityChongZhiQianDao.InitInfo initInfo)
        {
            // Fields are set before FillData because row construction reads CurDays, ReqGold and
            // RechargeTargetIndex through the UIManager.
            mCurDays = initInfo.cur_day;
            mReSignInParam = initInfo.retroactive;
            mReSignInCount = initInfo.retroactive_cnt;
            mReqGold = initInfo.req_gold;
            mRechargeTargetIndex = initInfo.sign_idx;

            DateLabel.text = initInfo.bg_time + "-" + initInfo.ed_time;
            FillData(initInfo.doing_days, initInfo.recharges);
            SetBoxInfo(initInfo.reward);
            SetDoingInfo();
            SetAwardEnabled(initInfo.can_reward);
        }
        
        /// <summary>
        /// 充值成功
        /// </summary>
        /// <param name="back"></param>
        public void RechargeSuccess(ActivityChongZhiQianDao.RechargeBack back)
        {
            mRechargeTargetIndex = back.sign_idx;
            // Records are matched to rows by position, so recharges[i] updates day i+1 as built by
            // FillData; the array must not be longer than the row list.
            for (int i = 0; i < back.recharges.Length; ++i)
            {
                int financial_goods_direct_recharge_count = back.recharges[i];
                mItemList[i].SetRechargeInfo(financial_goods_direct_recharge_count);
            }
            SetDoingInfo();
            SetAwardEnabled(back.can_reward);
        }

        /// <summary>
        /// 补签成功
        /// </summary>
        /// <param name="signInIndex">天数</param>
        /// <param name="resSignInCount">补签次数</param>
        public void ReSignInSuccess(int signInIndex, int resSignInCount)
        {
            // The target day moves to the re-signed day. Rows then recompute their buttons and
            // doing labels using the new count and target.
            mReSignInCount = resSignInCount;

            Singleton<PopupManager>.Instance.HidePopup(PopupType.Wait);
            mRechargeTargetIndex = signInIndex;
            SetDoingInfo();
        }
        
        /// <summary>
        /// 领取成功
        /// </summary>
        public void AwardSuccess()
        {
            Singleton<PopupManager>.Instance.HidePopup(PopupType.Wait);
            // After a claim, the button stays disabled and the notice effect is cleared until new
            // server state enables them.
            SetAwardEnabled(false);
        }
    }
}
