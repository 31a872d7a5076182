/*
 * Shows the daily sign-in calendar and today's rewards. FillData takes the accumulated day count
 * and whether today can still be claimed, SignInSuccesss applies the new count after a claim, and
 * DailyReset starts a new day. All three go through SetSignInState, which toggles the sign-in
 * button, fills today's reward slots and marks each day as signed, claimable or pending.
 * mAddUpSignInDays is the state behind all of this and is exposed through AddUpSignInDays.
 */
using UnityEngine;
using Config;
using Network;

namespace UILogic
{
    public class UISignIn : UIBase
    {
        public UIButton CloseButton;
        public UIButton TipsButton;
        public UIButton SignInButton;
        public GameObject AlreadySignInGO;
        public SignInDaysScript[] DaysScriptArray;
        public SingleGoodsGO[] CurDaysGoodsScriptArray;

        const int cMaxGoodsCount = 4;

        public int AddUpSignInDays
        {
            get { return mAddUpSignInDays; }
        }
        int mAddUpSignInDays;

        public UISignIn() : base()
        {
        }

        public override void CheckWidgets()
        {
            // Each day script is taken through its full CheckWidgets, Init, BindingEvent and Reset
            // sequence here.
            for (int index = 0; index < DaysScriptArray.Length; ++index)
            {
                SignInDaysScript script = DaysScriptArray[index];
                script.CheckWidgets();
                script.Init();
                script.BindingEvent();
                script.Reset();
            }

            for (int index = 0; index < CurDaysGoodsScriptArray.Length; ++index)
            {
            }
        }

        public override void Init()
        {
        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(CloseButton.gameObject).onClick = OnClickClose;
            UIEventListenerEx.Get(TipsButton.gameObject).onClick = OnClickTips;
            UIEventListenerEx.Get(SignInButton.gameObject).onClick = OnClickSignIn;
        }

        public override void Reset()
        {
        }

        public override void RegisterEvent()
        {
        }

        private void OnClickClose(GameObject go)
        {
            UIManager.Instance.ShowUI(UIType.ActivityNotice);
        }

        private void OnClickTips(GameObject go)
        {
            SingleInfo singleInfo = ConfigManager.Instance.SingleConfig.GetInfo();
            PopupManager.Instance.TipsPopup.ShowTips(singleInfo.signInTips);
        }

        private void OnClickSignIn(GameObject go)
        {
            // The Wait popup shown here is hidden again in SignInSuccesss.
            PopupManager.Instance.ShowPopup(PopupType.Wait);
            NetworkClient.Instance.SendMsgDailySignin();
        }

        public void FillData(int addUpSignInDays, bool todayCanSignIn)
        {
            mAddUpSignInDays = addUpSignInDays;
            // A count of 0 with nothing left to claim is treated as 7 days, so every day whose
            // CurDays is up to 7 shows as signed.
            if (mAddUpSignInDays == 0 && !todayCanSignIn)
            {
                mAddUpSignInDays = 7;
            }

            SetSignInState(todayCanSignIn);
            // Uses the fixed activity id 10000u, the same one SignInSuccesss switches off.
            UIManager.Instance.ActivityNoticeUI.SetActivityEffect(10000u, todayCanSignIn);
        }

        private void SetSignInState(bool todayCanSignIn)
        {
            // 设置签到按钮的禁用状态
            Common.BitUnity.SetActiveSelf(SignInButton.gameObject, todayCanSignIn);
            // 已经领取的文字样式
            Common.BitUnity.SetActiveSelf(AlreadySignInGO, !todayCanSignIn);

            // 设置当天要领取的物品
            if (mAddUpSignInDays <= DaysScriptArray.Length)
            {
                // While today is claimable, the count is also the zero-based index of the next
                // day; otherwise the day just claimed is one back. With 3 days counted, the index
                // is 3 if claimable and 2 if already claimed.
                int curSignInDays = todayCanSignIn ? mAddUpSignInDays : mAddUpSignInDays - 1;
                SignInDaysScript script = DaysScriptArray[curSignInDays];
                int index = 0;
                for (int goodsIndex = 0; goodsIndex < script.RewardList.Count; ++goodsIndex)
                {
                    // At most cMaxGoodsCount rewards are shown; the loop below hides the remaining
                    // slots in CurDaysGoodsScriptArray.
                    if (goodsIndex >= cMaxGoodsCount)
                    {
                        break;
                    }

                    CurDaysGoodsScriptArray[index ++].InitGoods(script.RewardList[goodsIndex]);
                }

                // 其它的设置成不可见
                for (int noUseIndex = index; noUseIndex < CurDaysGoodsScriptArray.Length; ++noUseIndex)
                {
                    Common.BitUnity.SetActiveSelf(CurDaysGoodsScriptArray[index ++].gameObject, false);
                }
            }

            // 设置每天显示的签到状态
            int todaySignInDays = mAddUpSignInDays + 1;
            // A day is signed when its CurDays is at most the count. It is claimable when it is
            // the next day and today can still be claimed; otherwise it is pending. With 3 counted
            // and today claimable, days 1 to 3 are signed, day 4 is claimable and the rest are
            // pending.
            for (int index = 0; index < DaysScriptArray.Length; ++index)
            {
                SignInDaysScript script = DaysScriptArray[index];
                if (mAddUpSignInDays >= script.CurDays)
                {
                    script.SetSignInState((uint)ESignInState.AlreadySignIn);
                }
                else if (todaySignInDays == script.CurDays && todayCanSignIn)
                {
                    script.SetSignInState((uint)ESignInState.CanSignIn);
                }
                else
                {
                    script.SetSignInState((uint)ESignInState.NotSignIn);
                }
            }

            // 主界面签到按钮上的提醒特效
            UIManager.Instance.MainUI.FuncIconScript.SetSignInEffectVisible(todayCanSignIn);
        }

        public void SignInSuccesss(int addUpSignInDays)
        {
            PopupManager.Instance.HidePopup(PopupType.Wait);
            SingleInfo singleInfo = ConfigManager.Instance.SingleConfig.GetInfo();
            FlyTips.ShowSingle(singleInfo.signInAwardSuccess);
            mAddUpSignInDays = addUpSignInDays;
            // After a successful claim the button is hidden and the new count decides which day's
            // rewards and states are shown.
            SetSignInState(todayCanSignIn: false);
            UIManager.Instance.ActivityNoticeUI.SetActivityEffect(10000u, false);
        }

        public void DailyReset()
        {
            // 连续签到全部结束了，重新开始
            if (mAddUpSignInDays + 1 > ConfigManager.Instance.SignInConfig.GetInfoDict().Count)
            {
                // Once the count reaches the number of SignInConfig entries, the cycle restarts.
                // With 7 entries and 7 days counted, 8 exceeds 7, so the count becomes 0 and day 1
                // becomes claimable.
                mAddUpSignInDays = 0;
            }
            // A new day always makes today claimable.
            SetSignInState(todayCanSignIn: true);
        }
    }

}
