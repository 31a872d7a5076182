/*
 * Growth plan panel that lists one item per growth plan config entry, shows the required gold and
 * VIP level, and switches between recharge, buy and already-bought buttons. Completion and claim
 * state arrive as bit masks through InitActivityState, SetCompleteRate, SetAwardRate and
 * AwardSuccess. Each of these passes both masks to every item and turns the activity-notice effect
 * for activity 12 on while any item can be claimed. A purchase goes from OnClickBuy to a confirm
 * popup, then PopupComfirmBuy shows the wait popup and sends client event 1201 for activity 12.
 * BuyGrowthPlanSuccess closes the wait popup and marks the plan bought.
 */
using System;
using UnityEngine;
using Config;
using Common;
using System.Collections.Generic;
using Logic;
using Data;
using LuaScript;

namespace UILogic
{
    public class UIGrowthPlan : UIBase
    {
        public UIButtonEx CloseButton;

        public UILabel DescLabel;

        public UIButtonEx RechargeButton;

        public UIButtonEx BuyButton;

        public UIButtonEx AlreadyBuyButton;

        public UILabel VIPLvlLabel;

        public UIGrid Grid;

        public UIScrollView ScrollView;

        /// <summary>
        /// 成长计划进度，按位记录，第n位对应第n个计划
        /// </summary>
        private ulong mCompleteRate;

        /// <summary>
        /// 成长计划领取状况，按位记录，第n位为1表示第n个已领取
        /// </summary>
        private ulong mAwardRate;

        /// <summary>
        /// Set by InitActivityState and BuyGrowthPlanSuccess and read by SetGrowthPlanBuyState to
        /// pick which button to show.
        /// </summary>
        private bool mAlreadyBuy;

        /// <summary>
        /// One item per GrowthPlanInfo, created once in FillConfigInfo; SetItemState and
        /// AlreadyAwardAll walk this list.
        /// </summary>
        private List<UIGrowthPlanItem> mGrowthPlanItemList = new List<UIGrowthPlanItem>();

        public override void CheckWidgets()
        {

        }

        public override void Init()
        {
            // The already-bought button only displays the state; it is disabled and has no click
            // handler bound.
            AlreadyBuyButton.isEnabled = false;

            FillConfigInfo();
        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(CloseButton.gameObject).onClick = OnClickClose;
            UIEventListenerEx.Get(RechargeButton.gameObject).onClick = OnClickRecharege;
            UIEventListenerEx.Get(BuyButton.gameObject).onClick = OnClickBuy;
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

            // The button state is worked out again on every Show, so a purchase or VIP change made
            // while the panel was hidden appears when it reopens.
            SetGrowthPlanBuyState();
        }

        public override void Hide()
        {
            // Resetting the scroll bar before hiding makes the list reopen at its start position.
            ScrollView.verticalScrollBar.value = 0;

            base.Hide();
        }

        private void OnClickClose(GameObject go)
        {
            UIManager.Instance.ShowUI(UIType.ActivityNotice);
        }

        private void OnClickRecharege(GameObject go)
        {
            UIManager.Instance.ShowUI(UIType.Recharge);
        }
        

        private void OnClickBuy(GameObject go)
        {
            GrowthPlanFormulaInfo info = ConfigManager.Instance.GrowthPlanFormulaConfig.GetInfo();
            // The confirm popup is bound and shown only when Global.GoldEnough accepts the
            // required gold.
            if (Global.GoldEnough(info.ReqGold))
            {
                SingleInfo singleInfo = ConfigManager.Instance.SingleConfig.GetInfo();
                string str = string.Format(singleInfo.BuyGrowthPlanTips, info.ReqGold);
                // The confirm handler is bound before the popup is shown, so a click always
                // reaches PopupComfirmBuy.
                PopupManager.Instance.TwoButtonPopup.BindingComfirm(PopupComfirmBuy);
                PopupManager.Instance.TwoButtonPopup.ShowTips(str, string.Empty);
            }
        }

        private void PopupComfirmBuy(GameObject go)
        {
            // The wait popup stays up until BuyGrowthPlanSuccess hides it.
            PopupManager.Instance.ShowPopup(PopupType.Wait);
            PopupManager.Instance.HidePopup(PopupType.TwoButton);

            ActivityManager.Instance.OnClientEvent(12u, 1201, string.Empty);
        }


        private void AddItem(GrowthPlanInfo info)
        {
            UIItemPrefabInfo itemPrefabInfo = ConfigManager.Instance.UIItemPrefabConfig.GetInfo();
            GameObject go = NGUITools.AddChild(Grid.gameObject, 
                ResourcesManager.LoadPrefab(itemPrefabInfo.GrowthPlanItem));
            UIGrowthPlanItem item = go.GetComponent<UIGrowthPlanItem>();

            // Runs the item's setup steps in the same order used for other list items, then fills
            // it from its config entry.
            item.CheckWidgets();
            item.Init();
            item.BindingEvent();
            item.Reset();

            item.FillData(info);

            mGrowthPlanItemList.Add(item);
        }

        private void FillConfigInfo()
        {
            SingleInfo singleInfo = ConfigManager.Instance.SingleConfig.GetInfo();
            GrowthPlanFormulaInfo info = ConfigManager.Instance.GrowthPlanFormulaConfig.GetInfo();
            DescLabel.text = string.Format(singleInfo.GrowthPlanDesc, info.ReqGold);
            
            List<GrowthPlanInfo> growthPlanInfoList = ConfigManager.Instance.GrowthPlanConfig.GetInfoList();
            foreach (GrowthPlanInfo growthPlanInfo in growthPlanInfoList)
            {
                AddItem(growthPlanInfo);
            }
            // Set once after all items are added, so the grid lays them out together.
            Grid.repositionNow = true;

            SetReqVIPLvl();
        }

        private void SetReqVIPLvl()
        {
            GrowthPlanFormulaInfo info = ConfigManager.Instance.GrowthPlanFormulaConfig.GetInfo();
            SingleInfo singleInfo = ConfigManager.Instance.SingleConfig.GetInfo();
            VIPLvlLabel.text = string.Format(singleInfo.ReqVIPLvl, info.ReqVIPLvl);
        }

        private void SetGrowthPlanBuyState()
        {
            // Three cases: bought shows only the already-bought button; a VIP level below the
            // requirement shows recharge; otherwise buy is shown. For example, VIP 3 against a
            // requirement of 5 shows recharge.
            if (mAlreadyBuy)
            {
                SetButtonVisible(false, false, true);
            }
            else
            {
                GrowthPlanFormulaInfo info = ConfigManager.Instance.GrowthPlanFormulaConfig.GetInfo();
                if(RoleBaseData.Instance.VIP < info.ReqVIPLvl)
                {
                    SetButtonVisible(true, false, false);
                }
                else
                {
                    SetButtonVisible(false, true, false);
                }
            }
        }

        private void SetButtonVisible(bool recharge, bool buy, bool alreadyBuy)
        {
            RechargeButton.gameObject.SetActive(recharge);
            BuyButton.gameObject.SetActive(buy);
            AlreadyBuyButton.gameObject.SetActive(alreadyBuy);
        }


        private void SetItemState()
        {
            bool haveCanAward = false;
            // Each item works out its own button state from both masks; the loop notes whether at
            // least one of them can be claimed.
            foreach (UIGrowthPlanItem item in mGrowthPlanItemList)
            {
                item.SetItemState(mCompleteRate, mAwardRate);

                if(item.ButtonState == UIGrowthPlanItem.EAwardButtonState.CanAward)
                {
                    haveCanAward = true;
                }
            }

            // The activity-notice effect for activity 12 is turned on when any item can be claimed
            // and off otherwise.
            if (haveCanAward)
            {
                UIManager.Instance.ActivityNoticeUI.SetActivityEffect(12u, true);
            }
            else
            {
                UIManager.Instance.ActivityNoticeUI.SetActivityEffect(12u, false);
            }
        }

        public void InitActivityState(bool alreadyBuy, ulong completeRate, ulong awardComplete)
        {
            mAlreadyBuy = alreadyBuy;
            mCompleteRate = completeRate;
            mAwardRate = awardComplete;
            SetItemState();

            // The bought state is also passed to the Lua side.
            CallLuaMethod.Instance.SetBuyGrowthPlanState(mAlreadyBuy);
        }

        public void SetCompleteRate(ulong completeRate)
        {
            mCompleteRate = completeRate;

            SetItemState();
        }

        public void SetAwardRate(ulong awardComplete)
        {
            mAwardRate = awardComplete;

            SetItemState();
        }

        public void BuyGrowthPlanSuccess()
        {
            // 关闭等待界面
            PopupManager.Instance.HidePopup(PopupType.Wait);

            mAlreadyBuy = true;
            SetGrowthPlanBuyState();

            SingleInfo info = ConfigManager.Instance.SingleConfig.GetInfo();
            FlyTips.ShowSingle(info.BuyGrowthPlanSuccess);

            // 取消图标上的Tips
            CallLuaMethod.Instance.SetBuyGrowthPlanCount();
        }

        public void AwardSuccess(uint index)
        {
            // 关闭等待界面
            PopupManager.Instance.HidePopup(PopupType.Wait);

            // Sets the claimed bit locally without waiting for a new mask; for example, index 3
            // sets bit value 4.
            mAwardRate |= GetRateBit((int)index);
            SetItemState();

            // 全部领取，则去除图标特效
            if (AlreadyAwardAll())
            {
                // Once every item's bit is set, activity 12 is removed from the notice panel.
                UIManager.Instance.ActivityNoticeUI.RemoveActivityItem(12u);
            }

            
        }

        public ulong GetRateBit(int index)
        {
            // Index n maps to bit n-1: index 1 gives 1 and index 3 gives 4 (binary 100), which
            // matches how both masks are numbered.
            return Convert.ToUInt64(1 << (index - 1));
        }

        public bool AlreadyAwardAll()
        {
            // True only when every item's bit is set in mAwardRate, and also true when the list is
            // empty. For items 1 and 2, a mask of 3 returns true and a mask of 1 returns false.
            foreach (UIGrowthPlanItem item in mGrowthPlanItemList)
            {
                // 序号为1时 "... 00000001"
                ulong bitIndex = GetRateBit(item.Index);

                // 与领取状况相与之后，不等于该位，表示未领取
                if ((bitIndex & mAwardRate) != bitIndex)
                {
                    return false;
                }
            }

            return true;
        }
    }
}
