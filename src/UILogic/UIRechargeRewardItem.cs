/*
 * Shows one day row of the recharge sign-in window: its day number, recharge progress against the
 * required gold, a done mark, a doing label and a re-sign-in button. Every state decision reads
 * the parent window's values through the UIManager's RechargeRewardUI, so those values must be set
 * before FillData or any refresh. Re-sign-in asks for confirmation with the computed gold cost,
 * then sends the day number to ActivityManager.
 */
using System;
using UnityEngine;
using Common;
using Network;
using Config;
using Data;
using Logic;

namespace UILogic
{
    public class UIRechargeRewardItem : UIItemBase
    {
        public UISprite GroundSprite;
        public UILabel DaysLabel;

        public UILabel RechargeCountLabel;
        public UIButton ReSignInButton;

        public UISprite FinishSprite;
        public UILabel DoingLabel;


        private int mDays = 0;
        private int mRechargeCount = 0;

        public int Days
        {
            get { return mDays; }
        }

        public override void CheckWidgets()
        {
        }

        public override void Init()
        {
        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(ReSignInButton.gameObject).onClick = OnClickReSignIn;
        }

        public override void Reset()
        {
        }

        void OnClickReSignIn(GameObject go)
        {
            int reSignInParam = Singleton<UIManager>.Instance.RechargeRewardUI.ReSignInParam;
            int reSignInCount = Singleton<UIManager>.Instance.RechargeRewardUI.ReSignInCount;
            // The cost grows with each re-sign-in already used: param 20 with 2 used gives (2 + 1)
            // × 20 = 60. The confirm popup opens only when Global.GoldEnough accepts that amount.
            uint needGoldCount = Convert.ToUInt32((reSignInCount + 1) * reSignInParam);
            if (Global.GoldEnough(needGoldCount))
            {
                var config = Singleton<ConfigManager>.Instance.SingleConfig;
                var info = config.GetInfo();
                string tips = string.Format(info.ReSignInTips, needGoldCount);
                Singleton<PopupManager>.Instance.TwoButtonPopup.BindingComfirm(PopupComfirmReSignIn);
                Singleton<PopupManager>.Instance.TwoButtonPopup.ShowTips(tips, string.Empty);
            }
        }

        void PopupComfirmReSignIn(GameObject go)
        {
            Singleton<PopupManager>.Instance.HidePopup(PopupType.TwoButton);
            Singleton<PopupManager>.Instance.ShowPopup(PopupType.Wait);
            // The day is sent as its decimal string, and the wait popup stays up until
            // ReSignInSuccess hides it.
            Singleton<ActivityManager>.Instance.OnClientEvent((uint)ActivityMsgId.ChongZhiQianDao, (uint)GameProto.ActivityEvent.Baoqian, mDays.ToString());
        }


        public void FillData(int days, int rechargeCount)
        {
            mDays = days;

            var config = Singleton<ConfigManager>.Instance.SingleConfig;
            var info = config.GetInfo();
            DaysLabel.text = string.Format(info.WhatDay, mDays);

            // Order matters: SetRechargeInfo stores the count that SetReSignInButtonState and
            // SetDoingVisible compare with ReqGold.
            SetItemState();
            SetRechargeInfo(rechargeCount);
            SetReSignInButtonState();
            SetDoingVisible(false);
        }

        private void SetItemState()
        {
            var iconConfig = Singleton<ConfigManager>.Instance.IconConfig;
            var iconInfo = iconConfig.GetInfo();

            int curDays = Singleton<UIManager>.Instance.RechargeRewardUI.CurDays;

            //判断是状态：不选状态、当前选中、未选中状态
            if (mDays == curDays)
            {
                GroundSprite.spriteName = iconInfo.SelectListItem;
            }
            else
            {
                GroundSprite.spriteName = iconInfo.UnSelectListItem;
            }
        }
        
        public void SetRechargeInfo(int rechargeCount)
        {
            mRechargeCount = rechargeCount;
            int reqGold = Singleton<UIManager>.Instance.RechargeRewardUI.ReqGold;
            RechargeCountLabel.text = mRechargeCount + "/" + reqGold;
            // A day is done once its count reaches ReqGold, so 10/10 shows the mark; a done row
            // also loses its doing label.
            bool flag = mRechargeCount >= reqGold;
            FinishSprite.gameObject.SetActive(flag);
            if (flag)
            {
                SetDoingVisible(false);
            }
        }

        public void SetReSignInButtonState()
        {
            int curDays = Singleton<UIManager>.Instance.RechargeRewardUI.CurDays;
            //大于当前天数
            if (mDays > curDays)
            {
                ReSignInButton.gameObject.SetActive(false);
            }
            else
            {
                int signInIndex = Singleton<UIManager>.Instance.RechargeRewardUI.RechargeTargetIndex;
                if(curDays == signInIndex)
                {
                    //当前天是签到目标
                    if(mDays == curDays)
                    {
                        //是当前天
                        ReSignInButton.gameObject.SetActive(false);
                    }
                    else
                    {
                        //是以前的天
                        int reqGold = Singleton<UIManager>.Instance.RechargeRewardUI.ReqGold;
                        ReSignInButton.gameObject.SetActive(mRechargeCount < reqGold);
                    }
                }
                else
                {
                    //当前天不是签到目标，就是以前的天
                    ReSignInButton.gameObject.SetActive(false);
                }
            }
        }
        
        public void SetDoingVisible(bool visible)
        {
            int reqGold = Singleton<UIManager>.Instance.RechargeRewardUI.ReqGold;
            // A done row never shows the doing label, whatever visible says.
            if (mRechargeCount >= reqGold)
            {
                DoingLabel.gameObject.SetActive(false);
            }
            else
            {
                DoingLabel.gameObject.SetActive(visible);
            }
        }
    }
}
