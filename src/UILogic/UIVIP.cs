/*
 * VIP screen. On Init it creates one UIVIPItem page per VIP config entry under a wrap content and
 * sorts the pages by their zero-padded level names; the arrow sprites turn the pages through the
 * page object. The header shows the player's VIP level and progress toward the next level's
 * recharge threshold, and a VIP level change event refreshes the level label. Each Show schedules
 * a scroll, after half a second, to the page for the player's current VIP level. Close returns to
 * the main UI and recharge opens the recharge UI.
 */
using UnityEngine;
using System.Collections.Generic;

namespace UILogic
{
    public class UIVIP : UIBase
    {
        public UIButton mCloseButton;
        public UISprite mLeftArrowSprite;
        public UISprite mRightArrowSprite;
        public UIButton mRechargeButton;
        ///主界面VIP界面
        public UILabel mVIPLvlLabel;
        public UILabel mTipsLabel;
        public UISlider mVIPSlider;
        ///VIP特权界面
        public UIScrollView mScrollView;
        public UIWrapContent mWrapContent;
        public PageTurningGO mPageGO;

        /// <summary>
        /// Holds each item created by AddItem, in the order the config dictionary yields them.
        /// </summary>
        private List<UIVIPItem> mVIPItemList = new List<UIVIPItem>();

        public override void CheckWidgets()
        {
        }

        public override void Init()
        {
            FillData();
        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(mCloseButton.gameObject).onClick = OnClickClose;
            UIEventListenerEx.Get(mLeftArrowSprite.gameObject).onClick = OnClickLeftArrow;
            UIEventListenerEx.Get(mRightArrowSprite.gameObject).onClick = OnClickRightArrow;
            UIEventListenerEx.Get(mRechargeButton.gameObject).onClick = OnClickRecharge;
        }

        public override void Reset()
        {
        }

        public override void RegisterEvent()
        {
            Common.Singleton<EventManager>.Instance.AddVIPLvlChanged(SetVIPLvl);
        }

        public override void Show()
        {
            base.Show();

            // ScrollSpecialVIP runs through TimerManager with a 0.5 delay rather than directly
            // inside Show.
            Common.Singleton<Common.TimerManager>.Instance.CreateTimer(ScrollSpecialVIP, 0.5f, 0.0f);
        }

        private void OnClickClose(GameObject go)
        {
            Common.Singleton<UIManager>.Instance.ShowUI(UIType.Main);
        }

        private void OnClickLeftArrow(GameObject go)
        {
            mPageGO.PrePage();
        }

        private void OnClickRightArrow(GameObject go)
        {
            mPageGO.NextPage();
        }

        private void OnClickRecharge(GameObject go)
        {
            Common.Singleton<UIManager>.Instance.ShowUI(UIType.Recharge);
        }

        private void ScrollSpecialVIP(int deltaSeconds)
        {
            // Pages sit one panel width apart, so VIP level n maps to an offset of n times the
            // width; for example, width 800 and VIP 2 give x = 1600. The clip offset moves by +x
            // while the transform moves by -x, which keeps the clipped window fixed on screen
            // while the content slides, as NGUI scroll views do.
            float x = mScrollView.panel.width * Common.Singleton<Data.RoleBaseData>.Instance.VIP;
            mScrollView.panel.clipOffset = new Vector2(x , 0.0f);
            mScrollView.transform.localPosition = new Vector3(-x , 0.0f , 0.0f);
        }

        private void AddItem(Config.VIPInfo info)
        {
            Config.UIItemPrefabInfo config = Common.Singleton<Config.ConfigManager>.Instance.UIItemPrefabConfig.GetInfo();
            GameObject go = NGUITools.AddChild(mWrapContent.gameObject, Common.ResourcesManager.LoadPrefab(config.VIPItem));
            UIVIPItem item = go.GetComponent<UIVIPItem>();
            item.CheckWidgets();
            item.Init();
            item.BindingEvent();
            item.Reset();
            item.FillData(info);
            // Names such as "001" and "012" make SortAlphabetically order the pages by level,
            // because zero-padded three-digit strings sort the same way as their numbers.
            go.name = info.Lvl.ToString("d3");
            mVIPItemList.Add(item);
        }

        private void FillData()
        {
            //vip item
            Dictionary<uint , Config.VIPInfo> vipInfos = Common.Singleton<Config.ConfigManager>.Instance.VIPConfig.GetInfoDict();
            foreach(Config.VIPInfo info in vipInfos.Values)
            {
                AddItem(info);
            }
            
            // Reorders the children by name so page order follows VIP level, not dictionary
            // enumeration order.
            mWrapContent.SortAlphabetically();
        }

        #region VIP

        public void SetVIPInfo()
        {
            // Refreshes both parts of the header; only the level label is tied to the VIP change
            // event registered above.
            SetVIPLvl();
            SetVIPProgress();
        }

        //设置VIP等级
        private void SetVIPLvl()
        {
            mVIPLvlLabel.text = "VIP" + Common.Singleton<Data.RoleBaseData>.Instance.VIP;
        }

        //设置VIP经验进度
        public void SetVIPProgress()
        {
            Config.VIPInfo info = Common.Singleton<Config.ConfigManager>.Instance.VIPConfig.GetInfo(Common.Singleton<Data.RoleBaseData>.Instance.VIP);
            Config.SingleInfo singleInfo = Common.Singleton<Config.ConfigManager>.Instance.SingleConfig.GetInfo();
            // A RechargeUp of -1 marks the top level, which shows the highest-level tips and a
            // full slider.
            if(info.RechargeUp == -1)
            {
                mTipsLabel.text = singleInfo.highestVIPLvlTips;
                mVIPSlider.value = 1.0f;
            }
            else
            {
                // The remaining recharge is the threshold minus the current VIP exp. For example,
                // RechargeUp 500 and VipExp 320 give 180, and the tips format receives 180 and the
                // next level, VIP + 1. The slider shows exp against the threshold through
                // Global.ValueToPercent.
                uint needRecharge = System.Convert.ToUInt32(info.RechargeUp - Common.Singleton<Data.RoleBaseData>.Instance.VipExp);
                mTipsLabel.text = string.Format(singleInfo.nextVIPTips , needRecharge , Common.Singleton<Data.RoleBaseData>.Instance.VIP + 1);
                mVIPSlider.value = Global.ValueToPercent<uint>(Common.Singleton<Data.RoleBaseData>.Instance.VipExp , (uint)info.RechargeUp);
            }
        }

        #endregion
    }
}
