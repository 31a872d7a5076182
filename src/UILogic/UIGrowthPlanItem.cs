/*
 * Shows one row of a growth-plan award list: FillData stores the row's index and shows its level
 * and gold, SetItemState tests that index's bit against two bitmasks to pick one of three button
 * states, and clicking the button sends the stored index to the activity manager. SetItemState and
 * a click both use whatever index FillData last stored, or 0 before any call.
 */
using UnityEngine;
using System;
using Common;

namespace UILogic
{
    public class UIGrowthPlanItem : UIItemBase
    {
        public UILabel LvlLabel;
        public UILabel GoldLabel;
        public UILabel AwardTipsLabel;
        public UIButtonEx AwardButton;

        private int mIndex = 0;
        private EAwardButtonState mButtonState = EAwardButtonState.CantAward;
        public EAwardButtonState ButtonState { get { return mButtonState; } }

        public int Index
        {
            get { return mIndex; }
        }

        public enum EAwardButtonState
        {
            CantAward = 1,
            CanAward = 2,
            AlreadyAward = 3,
        }

        public override void CheckWidgets()
        {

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

        private void OnClickAward(GameObject go)
        {
            // The wait popup is raised before the request is sent, and the row index is passed as
            // a string argument.
            Singleton<PopupManager>.Instance.ShowPopup(PopupType.Wait);
            Common.Singleton<Logic.ActivityManager>.Instance.OnServerEvent(12u,
                                                                    3u,
                                                                    mIndex.ToString());
        }

        public void FillData(Config.GrowthPlanInfo info)
        {
            mIndex = info.Idx;
            LvlLabel.text = info.Lvl.ToString();

            Config.SingleInfo single = Singleton<Config.ConfigManager>.Instance.SingleConfig.GetInfo();
            // The gold amount and the configured suffix are joined with no separator.
            GoldLabel.text = info.Gold + single.GoldStr;
        }

        private void SetAwardButtonState(EAwardButtonState state)
        {
            mButtonState = state;
            switch (state)
            {
                case EAwardButtonState.CantAward:
                    {
                        AwardTipsLabel.gameObject.SetActive(false);
                        AwardButton.isEnabled = false;
                    }
                    break;
                case EAwardButtonState.CanAward:
                    {
                        AwardTipsLabel.gameObject.SetActive(false);
                        AwardButton.isEnabled = true;
                    }
                    break;
                // Unlike the other states, this hides the button itself rather than disabling it,
                // and shows the tips label.
                case EAwardButtonState.AlreadyAward:
                    {
                        AwardTipsLabel.gameObject.SetActive(true);
                        AwardButton.gameObject.SetActive(false);
                    }
                    break;
            }

        }

        public void SetItemState(ulong completeRate, ulong awardComplete)
        {
            // If the returned value has several bits, each test below needs all of them set.
            var itemBit = Singleton<UIManager>.Instance.GrowthPlanUI.GetRateBit(mIndex);
            //gotten award !!!
            if ((itemBit & awardComplete) == itemBit)
            {
                SetAwardButtonState(EAwardButtonState.AlreadyAward);
            }
            //can award
            else if((itemBit & completeRate) == itemBit)
            {
                SetAwardButtonState(EAwardButtonState.CanAward);
            }
            else
            {
                SetAwardButtonState(EAwardButtonState.CantAward);
            }
        }
    }
}
