/*
 * Displays one guild member's level, name, VIP level, power, head icon and online state, and opens
 * the member settings popup when clicked. FillData activates the row and stores the member data
 * that the click handler reads. Reset clears that data and hides the row so the owning grid can
 * reuse it.
 */
using System;
using UnityEngine;
using Config;
using Common;
using Network;
using Data;
using Games.GlobeDefine;
using GCGame;

namespace UILogic
{
    public class UIGuildMemberInfoItem : UIItemBase
    {
        public UILabel mLvLabel;
        public UILabel mNameLabel;
        public UILabel mVipLvLabel;
        public UILabel mPowerLabel;
        public UILabel mOnlineLabel;
        public UILabel mNotOnlineLabel;
        public UISprite mOnLineSprite;
        public UISprite mNotOnLineSprite;
        public UISprite mHeadIcon;

        private ulong mRoleId;
        private GuildMemberData mMemberData;

#region public======================================================
        public ulong RoleId
        {
            get { return mRoleId; }
        }
#endregion===========================================================  
	
#region override function=================================================
        public override void CheckWidgets()
        {
        }

        public override void Init()
        {
            // Starts offline until FillData sets the real state.
            SetOnlineState(false);
        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(gameObject).onClick = OnClickItem;
        }

        public override void Reset()
        {
            mRoleId = 0;
            mMemberData = null;
            BitUnity.SetActiveSelf(gameObject, false);
        }
#endregion===================================================================

        private void OnClickItem(GameObject go)
        {
            // A reset row holds no data, so a click on it does nothing.
            if (null != mMemberData)
            {
                PopupManager.Instance.MemberSetPopup.ShowSet(mMemberData);
            }
        }

        private void SetOnlineState(bool online)
        {
            BitUnity.SetActiveSelf(mOnLineSprite.gameObject, online);
            BitUnity.SetActiveSelf(mNotOnLineSprite.gameObject, !online);
        }

#region 设置UI数据======================================
        public void FillData(GuildMemberData data)
        {
            BitUnity.SetActiveSelf(gameObject, true);

            mRoleId = data.ID;
            mMemberData = data;

            mLvLabel.text = string.Format("Lv.{0}", data.Lvl);
            mNameLabel.text = data.Name;
            mVipLvLabel.text = data.VipLvl.ToString();
            mPowerLabel.text = Global.PowerToFormatString(data.Power);

            string headName = Global.GetHeadSpriteName(data.Head);
            // The atlas is looked up by the same sprite name before the sprite is assigned, so the
            // icon can come from whichever atlas holds it.
            mHeadIcon.atlas = AllAtlas.Instance.GetAtlas(headName);
            mHeadIcon.spriteName = headName;

            // The local role always shows as online whatever IsOnline says, and its last-login
            // label is left as it was.
            if (data.ID.Equals(RoleBaseData.Instance.ID))
            {
                SetOnlineState(true);
                return;
            }
            
            if (data.IsOnline)
            {
                SetOnlineState(true);
            }
            else
            {
                SetOnlineState(false);

                // Seconds since LastLogin, converted to text by FormatLastLogin.
                int nowSeconds = Global.CalculateToNowSumSeconds(data.LastLogin);
                
                mNotOnlineLabel.text = FormatLastLogin(nowSeconds);
            }
        }
        
        // 上线时间显示规则有三档：X天 ，24小时制内显示为 X小时,不满1小时算 1小时
        private string FormatLastLogin(int t)
        {
            SingleInfo singleInfo = ConfigManager.Instance.SingleConfig.GetInfo();

            // Whole days or whole hours, rounded down, e.g. 90000 seconds gives 1 day and 7200
            // gives 2 hours. Anything below 3600, including negative values, shows 1 hour.
            if (t >= 86400L)
            {
                long dayNum = t / 86400L;
                return string.Format(singleInfo.LastLoginTime, dayNum + singleInfo.DayStr);                
            }
            else if (t >= 3600L)
            {
                long hourNum = t / 3600L;
                return string.Format(singleInfo.LastLoginTime, hourNum + singleInfo.HourStr);
            }
            else
            {                
                return string.Format(singleInfo.LastLoginTime, 1 + singleInfo.HourStr);
            }
        }
#endregion=================================================
    }
}
