/*
 * Shows one level reward row whose state comes from a single bit. Completion and claim masks from
 * the panel are tested against that bit. The two resulting flags decide whether the claim button,
 * the claimed sprite or the unmet-requirement tips label is visible.
 */
using UnityEngine;
using Config;
using Common;
using Data;


namespace UILogic
{
    public class UI7DaysAwardItem : UIItemBase
    {
        public UILabel mDescLabel;
        public UILabel mProgressLabel;
        public UIButton mAwardButton;
        public UISprite mAlreadyAwardSprite;
        public UILabel mQCoinsLabel;
        public UILabel mGoldLabel;
        public UILabel mTipsLabel;

        /// <summary>
        /// Single bit given by the panel, such as 4 for the third reward; every mask test in this
        /// item uses it.
        /// </summary>
        private int mStateBit;
        private bool mCanAward;
        private bool mAlreadyAward;
        /// <summary>
        /// Owned by the item and filled field by field in FillData; the panel's AwardSuccess
        /// matches on its Idx.
        /// </summary>
        private LvlRewardInfo mLvlRewardInfo = new LvlRewardInfo();

        public LvlRewardInfo CurLvlRewardInfo
        {
            get 
            {
                return mLvlRewardInfo;
            }
        }

        public bool AlreadyAward
        {
            get
            {
                return mAlreadyAward;
            }
        }

        public bool CanAward
        {
            get
            {
                // True only between completion and claim.
                return mCanAward && !mAlreadyAward;
            }
        }

        //////////////////////////////////////////////////////////////////////////

        public override void CheckWidgets()
        {

        }

        //////////////////////////////////////////////////////////////////////////

        public override void Init()
        {
            SingleInfo info = ConfigManager.Instance.SingleConfig.GetInfo();
            mTipsLabel.text = info.DissatisfySevenDaysAward;
        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(mAwardButton.gameObject).onClick = OnClickAward;
        }

        public override void Reset()
        {

        }

        private void OnClickAward(GameObject go)
        {
            // Checks completion alone: a completed item opens the award select popup with its
            // reward, otherwise a tip formatted with the required level is flown.
            if (mCanAward)
            {
                Singleton<PopupManager>.Instance.AwardSelectPopup.ShowAwardInfo(mLvlRewardInfo);
            }
            else
            {
                SingleInfo info = ConfigManager.Instance.SingleConfig.GetInfo();
                string tip = string.Format(info.awardSevenDaysTips, mLvlRewardInfo.Lvl);
                FlyTips.ShowSingle(tip);
            }
        }

        public void FillData(int stateBit, LvlRewardInfo info)
        {
            mStateBit = stateBit;

            mLvlRewardInfo.Idx = info.Idx;
            mLvlRewardInfo.Lvl = info.Lvl;
            mLvlRewardInfo.RewardQB = info.RewardQB;
            mLvlRewardInfo.RewardGold = info.RewardGold;

            SingleInfo singleInfo = ConfigManager.Instance.SingleConfig.GetInfo();
            mDescLabel.text = string.Format(singleInfo.sevenDaysAwardReqLvl, info.Lvl);
            mQCoinsLabel.text = "x" + info.RewardQB;
            mGoldLabel.text = "x" + info.RewardGold;
        }

        public void SetLvlProgress()
        {
            SingleInfo singleInfo = ConfigManager.Instance.SingleConfig.GetInfo();
            mProgressLabel.text = string.Format(singleInfo.sevenDaysAwardCurLvl, RoleBaseData.Instance.Level);
        }

        private void SetAwardWidgetsState()
        {
            // Not completed shows only the tips label; completed and unclaimed shows the button;
            // completed and claimed shows the claimed sprite.
            mTipsLabel.gameObject.SetActive(!mCanAward);
            if(mCanAward)
            {
                mAwardButton.gameObject.SetActive(!mAlreadyAward);
                mAlreadyAwardSprite.gameObject.SetActive(mAlreadyAward);
            }
            else
            {
                mAwardButton.gameObject.SetActive(false);
                mAlreadyAwardSprite.gameObject.SetActive(false);
            }
            
        }

        public void SetCompleteState(uint completeDegree)
        {
            // Both sides are widened to long so the uint mask and the int bit compare as one type.
            // For example, bit 4 with mask 6 (110) gives 4 and can award, while mask 3 (011) gives
            // 0 and cannot.
            mCanAward = ((long)completeDegree & mStateBit) == mStateBit;
            SetLvlProgress();
            SetAwardWidgetsState();
        }

        public void SetAwardState(uint awardProgress)
        {
            // Same bit test against the claim mask; both branches redraw, so a cleared bit brings
            // the button back if the item is completed.
            if (((long)awardProgress & mStateBit) == mStateBit)
            {
                mAlreadyAward = true;
                SetAwardWidgetsState();
            }
            else
            {
                mAlreadyAward = false;
                SetAwardWidgetsState();
            }
        }

        public void AwardSuccess()
        {
            // Passing the item's own bit as the mask makes the test always pass, so this item is
            // marked claimed and no other item is touched.
            SetAwardState((uint)mStateBit);
        }
    }
}
