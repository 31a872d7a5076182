/*
 * Shows details for one daily sign-in reward: a description, a tip chosen from sign-in progress
 * and VIP level, and the reward items. It also shows either a claim button or a plain confirm
 * button. ShowSignInInfo drives the display. The claim button shows the wait popup, sends the
 * daily sign-in request and closes this popup.
 */
using UnityEngine;
using System.Collections.Generic;
using Common;
using Config;
using Data;
using Network;
using ClientServerCommon;

namespace UILogic
{
    /// <summary>
    /// 签到详细内容弹出框
    /// </summary>
    public class PopupSignInInfo : PopupBase
    {
        private const int cRewardGoodsCount = 4;

        public UIButton     mCloseButton;
        public UILabel      mDescLabel;
        public UILabel      mTipsLabel;

        public UIButton     mAwardButton;
        public UIButton     mComfirmButton;
        public ItemCenterGO mItemCenterGO;
        public RewardItem[] mRewardItemArray;

        /// <summary>
        /// 初始化空间
        /// </summary>
        public override void CheckWidgets()
        {
            // Each reward item is set up in the order CheckWidgets, Init, BindingEvent, Reset
            // before it can be filled.
            foreach ( RewardItem rewardItem in mRewardItemArray)
            {
                rewardItem.CheckWidgets();
                rewardItem.Init();
                rewardItem.BindingEvent();
                rewardItem.Reset();
            }
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        public override void Init()
        {
            mItemCenterGO.Init();
        }

        /// <summary>
        /// 绑定事件
        /// </summary>
        public override void BindingEvent()
        {
            UIEventListenerEx.Get(mCloseButton.gameObject).onClick     = OnClickClose;
            UIEventListenerEx.Get(mAwardButton.gameObject).onClick     = OnClickAward;
            UIEventListenerEx.Get(mComfirmButton.gameObject).onClick   = OnClickComfirm;
        }

        /// <summary>
        /// 重置面板状态
        /// </summary>
        public override void Reset()
        {

        }

        /// <summary>
        /// 注册事件
        /// </summary>
        public override void RegisterEvent()
        {

        }

        /// <summary>
        /// 界面关闭
        /// </summary>
        /// <param name="go"></param>
        private void OnClickClose(GameObject go)
        {
            Hide();
        }

        /// <summary>
        /// 领取奖励
        /// </summary>
        /// <param name="go"></param>
        private void OnClickAward(GameObject go)
        {
            // 请求游戏服，签到
            PopupManager.Instance.ShowPopup(PopupType.Wait);
            // The wait popup is shown before the request is sent, and this popup then hides
            // without waiting for the reply.
            NetworkClient.Instance.SendMsgDailySignin();
            Hide();
        }

        /// <summary>
        /// 界面确定按钮
        /// </summary>
        /// <param name="go"></param>
        private void OnClickComfirm(GameObject go)
        {
            Hide();
        }

        public void ShowSignInInfo(SignInInfo signInInfo, uint signInState, List<RewardGoodsInfo> rewardList)
        {
            Show();

            // Only state 2 allows signing in; any other value shows the confirm button instead of
            // the claim button.
            bool isCanSignIn = signInState == 2 ? true : false;

            mComfirmButton.gameObject.SetActive( !isCanSignIn );
            mAwardButton.gameObject.SetActive( isCanSignIn );

            SetAwardTips(isCanSignIn, signInInfo.Days, signInInfo.VipLimit);

            SetRewardInfo(rewardList);
        }

        /// <summary>
        /// The tip is chosen in order. First, too few accumulated days wins: days 7 with 5
        /// accumulated shows the accumulate tip with 7. Otherwise, if claiming is allowed, a VIP
        /// limit above 0 gives the double-award tip when the player's VIP level reaches it, else
        /// the VIP tip with the limit; no limit leaves the tip empty. Otherwise the already-signed
        /// tip shows.
        /// </summary>
        private void SetAwardTips(bool canSignIn, int days, uint vipLimit)
        {
            SingleInfo singleInfo = ConfigManager.Instance.SingleConfig.GetInfo();
            // The description appears only when a VIP limit exists; for example, limit 3 puts 3
            // into the configured text.
            if (vipLimit > 0)
            {
                /// 活动描述
                mDescLabel.text = string.Format(singleInfo.PopupSignInDesc, vipLimit);
            }
            else
            {
                mDescLabel.text = string.Empty;
            }

            /// 继续累计的签到天数小于要求的签到天数
            if (UIManager.Instance.SignInUI.AddUpSignInDays < days)
            {
                mTipsLabel.text = string.Format(singleInfo.addUpAwardTips, days);
            }
            else
            {
                /// 可以签到了
                if (canSignIn)
                {
                    if (vipLimit > 0)
                    {
                        /// 玩家VIP等级已达要求
                        if (RoleBaseData.Instance.VIP >= vipLimit)
                        {
                            mTipsLabel.text = singleInfo.doubleAwardTips;
                        }
                        else
                        {
                            mTipsLabel.text = string.Format(singleInfo.vipDoubleAwardTips, vipLimit);
                        }
                    }
                    else
                    {
                        mTipsLabel.text = string.Empty;
                    }
                }
                else
                {
                    mTipsLabel.text = singleInfo.alreadySignInTips;
                }
            }
        }

        private void SetRewardInfo(List<RewardGoodsInfo> rewardList)
        {
            // Rewards fill items in list order, so rewardList must have no more entries than
            // mRewardItemArray or the indexing throws. i ends as the number of filled items and is
            // passed to the center layout; 3 rewards pass 3.
            int i = 0;
            foreach(RewardGoodsInfo rewardGoodsInfo in rewardList)
            {
                RewardItem lbRewardItem = mRewardItemArray[i++];
                lbRewardItem.FillSignInData(rewardGoodsInfo);
            }

            mItemCenterGO.SetShowItem(i, 1);

        }
    }
}
