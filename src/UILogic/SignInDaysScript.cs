/*
 * Draws one day's cell in the sign-in calendar: the day number, one featured reward, and markers
 * for a claimable box or an already claimed reward. CurDays must be set before Init, which looks
 * up that day's sign-in config and builds the full reward list. SetSignInState then switches the
 * markers and greys the featured reward. Clicking the reward opens the sign-in popup with the
 * day's info, state and whole reward list.
 */
using UnityEngine;
using System.Collections.Generic;
using Common;
using Config;

namespace UILogic
{
    public class SignInDaysScript : UIItemBase
    {
        public GameObject BoxGO;
        public SingleGoodsGO FirstGoodsScript; 
        public GameObject AlreadyAwardGO;
        public UILabel SignInDaysLabel;      //签到天数

        private SignInInfo mCurSignInInfo;      //签到信息
        /// <summary>
        /// Day number used as the sign-in config key; it is public so the creator can set it before
        /// Init.
        /// </summary>
        public int CurDays = 0;                 //第几天    
        /// <summary>
        /// Last value passed to SetSignInState; forwarded to the popup on click.
        /// </summary>
        private uint mCurSignInState = 1;       //签到状态(未签到、可签到、已签到)
        private List<RewardGoodsInfo> mRewardList;

        public List<RewardGoodsInfo> RewardList
        {
            get { return mRewardList; }
        }

        public override void CheckWidgets()
        {

        }

        public override void Init()
        {
            Common.BitUnity.SetActiveSelf(AlreadyAwardGO, false);
            FillData();
        }

        public override void BindingEvent()
        {
            // Binds on the featured reward's GameObject, so a click there opens the sign-in popup
            // for this day.
            UIEventListener.Get(FirstGoodsScript.gameObject).onClick = OnClickIcon;
        }

        public override void Reset()
        {

        }

        #region 事件

        private void OnClickIcon(GameObject go)
        {
            PopupManager.Instance.SignInPopup.ShowSignInInfo(mCurSignInInfo, mCurSignInState, mRewardList);
        }

        #endregion

        private List<RewardGoodsInfo> GetRewardList()
        {
            // Starts with the gold and prestige rewards, then appends the parsed props and tanks,
            // skipping either list when its parser returns null. The order matters because
            // FillData picks the featured item by index.
            List<RewardGoodsInfo> list = Global.MakeRewardList(mCurSignInInfo.RewardGold, mCurSignInInfo.RewardPrestige, 0, null, null);
            // Props are parsed with '=' and ';' as separators, tanks with '*' for both.
            List<RewardGoodsInfo> propList = Global.GetPropList(mCurSignInInfo.RewardItem, '=', ';');
            if (propList != null)
            {
                foreach (RewardGoodsInfo info in propList)
                {
                    list.Add(info);
                }
            }

            List<RewardGoodsInfo> tankList = Global.GetTankList(mCurSignInInfo.RewardTank, '*', '*');
            if (tankList != null)
            {
                foreach (RewardGoodsInfo info in tankList)
                {
                    list.Add(info);
                }
            }

            return list;
        }

        private void FillData()
        {
            SignInDaysLabel.text = CurDays.ToString();

            mCurSignInInfo = ConfigManager.Instance.SignInConfig.GetInfo(CurDays);
            mRewardList = GetRewardList();
            // Features the second reward when there are two or more, otherwise the first; a day
            // with no rewards hides the featured slot.
            if (mRewardList.Count > 1)
            {
                FirstGoodsScript.InitGoods(mRewardList[1]);
            }
            else if (mRewardList.Count > 0)
            {
                FirstGoodsScript.InitGoods(mRewardList[0]);
            }
            else
            {
                BitUnity.SetActiveSelf(FirstGoodsScript.gameObject, false);
            }
        }

        /// <summary>
        /// Swaps both atlases to their gray or normal versions, looked up by the sprite names
        /// already set, so this must run after FillData has filled the featured reward.
        /// </summary>
        private void SetGoodsGrayState(bool isGray)
        {
            if (isGray)
            {
                FirstGoodsScript.GroundSprite.atlas = AllAtlas.Instance.GetGrayAtlas(FirstGoodsScript.GroundSprite.spriteName);
                FirstGoodsScript.IconSprite.atlas = AllAtlas.Instance.GetGrayAtlas(FirstGoodsScript.IconSprite.spriteName);
            }
            else
            {
                FirstGoodsScript.GroundSprite.atlas = AllAtlas.Instance.GetAtlas(FirstGoodsScript.GroundSprite.spriteName);
                FirstGoodsScript.IconSprite.atlas = AllAtlas.Instance.GetAtlas(FirstGoodsScript.IconSprite.spriteName);
            }
        }

        public void SetSignInState(uint signInState)
        {
            mCurSignInState = signInState;

            // Only the three known states change the markers; any other value leaves them as they
            // were and logs an error, but it is still stored in mCurSignInState.
            switch (signInState)
            {
                case (uint)ESignInState.NotSignIn:       //未签到
                    BitUnity.SetActiveSelf(AlreadyAwardGO, false);
                    BitUnity.SetActiveSelf(BoxGO, false);
                    SetGoodsGrayState(false);
                    break;
                case (uint)ESignInState.CanSignIn:       //可签到
                    BitUnity.SetActiveSelf(AlreadyAwardGO, false);
                    BitUnity.SetActiveSelf(BoxGO, true);
                    SetGoodsGrayState(false);
                    break;
                case (uint)ESignInState.AlreadySignIn:       //已签到
                    // A claimed day shows the claimed marker, hides the box and greys the reward.
                    BitUnity.SetActiveSelf(AlreadyAwardGO, true);
                    BitUnity.SetActiveSelf(BoxGO, false);
                    SetGoodsGrayState(true);
                    break;
                default:
                    Output.Error(string.Format("SignInDaysScript.SetSignInState(), signInState={0} is error", signInState));
                    break;
            }
        }

    }
}
