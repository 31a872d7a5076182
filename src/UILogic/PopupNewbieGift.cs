/*
 * Shows a gift or tip popup whose title and description come from MiniActivityConfig, keyed by the
 * gift type. Callers set GiftType and ActivityID, may fill reward slots by index through
 * SetItemReward or SetTankReward, and then call ShowGiftInfo. Whether the award or the confirm
 * button appears depends on GiftType. When the hide completes, CompleteHideCallback uses the same
 * two values to notify the activity manager, close the power supply popup, or ask the welcome
 * popup to check whether to show.
 */
using System.Collections.Generic;
using UnityEngine;
using Common;
using Config;
using Logic;


namespace UILogic
{
    public class PopupNewbieGift : PopupBase
    {
        private const int cRewardItemCount           = 4;

        public UILabel TitleLabel;
        public UILabel DescLabel;
        public ItemCenterGO RewardItemCenterGO;
        public UIButton AwardButton;
        public UIButton ComfirmButton;
        public RewardItem[] RewardItemArray;

        /// <summary>
        /// Both values are written by callers through the properties and read again in
        /// CompleteHideCallback, so they must be set before showing and stay unchanged until the
        /// hide completes.
        /// </summary>
        private ENewbieGiftType mGiftType = ENewbieGiftType.None;
        private uint mActivityID = 0;
        private List<RewardGoodsInfo> mRewardList = new List<RewardGoodsInfo>();

        public ENewbieGiftType GiftType
        {
            get { return mGiftType; }
            set { mGiftType = value; }
        }

        public uint ActivityID
        {
            get { return mActivityID; }
            set { mActivityID = value; }
        }

        /// <summary>
        /// Each reward slot is prepared in the fixed order CheckWidgets, Init, BindingEvent, Reset.
        /// </summary>
        public override void CheckWidgets()
        {
            foreach (var item in RewardItemArray)
            {
                item.CheckWidgets();
                item.Init();
                item.BindingEvent();
                item.Reset();
            }
        }

        public override void Init()
        {
            RewardItemCenterGO.Init();
        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(AwardButton.gameObject).onClick = OnClickAward;
            UIEventListenerEx.Get(ComfirmButton.gameObject).onClick = OnClickComfirm;
        }

        public override void Reset()
        {
        }

        public override void RegisterEvent() { }

        /// <summary>
        /// The newbie guide's highlight panel is destroyed whenever this popup shows.
        /// </summary>
        public override void Show()
        {
            base.Show();
            Singleton<PopupManager>.Instance.NewbieGuidePopup.DestroyHighlightPanel();            
        }

        /// <summary>
        /// The three checks are independent, so one hide can trigger several of them. For example,
        /// a PowerSupplyGift closes the power supply popup and also calls WelcomePopup.JudgeShow.
        /// Activity 9 sends client event 902 to the activity manager.
        /// </summary>
        protected override void CompleteHideCallback()
        {
            if (mActivityID == 9u)
            {
                Singleton<ActivityManager>.Instance.OnClientEvent(mActivityID, 902, string.Empty);
            }

            if (mGiftType == ENewbieGiftType.PowerSupplyGift)   //战斗力不足补给
            {
                Singleton<LuaScript.CallLuaMethod>.Instance.ClosePowerSupplyPopup();
            }

            if (mActivityID == 10 || mGiftType == ENewbieGiftType.PowerSupplyGift)
            {
                Singleton<PopupManager>.Instance.WelcomePopup.JudgeShow();
            }
        }


        /// <summary>
        /// Hides first, then sends server event 3 for the stored activity.
        /// </summary>
        private void OnClickAward(GameObject go)
        {
            Hide();
            Singleton<ActivityManager>.Instance.OnServerEvent(mActivityID, 3, string.Empty);
        }

        private void OnClickComfirm(GameObject go)
        {
            Hide();
        }

        /// <summary>
        /// With GiftType None the call does nothing and the popup is not shown.
        /// </summary>
        public void ShowGiftInfo()
        {
            if (ENewbieGiftType.None != mGiftType)
            {
                // PowerSupplyTips reads config entry 10; every other type uses its own enum value
                // as the entry id.
                uint textId = (uint)((mGiftType == ENewbieGiftType.PowerSupplyTips) ? 10 : (int)mGiftType);
                MiniActivityInfo info = Singleton<ConfigManager>.Instance.MiniActivityConfig.GetInfo(textId);
                TitleLabel.text = info.title;
                DescLabel.text = info.desc;
                SetAwardButtonVisible();
                Show();
            }
        }

        /// <summary>
        /// Only PowerSupplyGift shows the award button; every other type shows the confirm button
        /// instead.
        /// </summary>
        private void SetAwardButtonVisible()
        {
            bool bState = mGiftType == ENewbieGiftType.PowerSupplyGift;

            AwardButton.gameObject.SetActive(bState);
            ComfirmButton.gameObject.SetActive(!bState);
        }

        public void SetTitle(string title)
        {
            TitleLabel.text = title;
        }

        public void SetDesc(string desc)
        {
            DescLabel.text = desc;
        }

        /// <summary>
        /// pos is a zero-based index into RewardItemArray, so an index past the array's end throws
        /// IndexOutOfRangeException. The center layout is then given pos + 1, so pos 0 passes 1.
        /// </summary>
        public void SetItemReward(uint id, uint count, int pos)
        {
            ItemInfo info = Singleton<ConfigManager>.Instance.ItemConfig.GetInfo(id);
            RewardGoodsInfo rewardInfo = new RewardGoodsInfo();
            rewardInfo.Name = info.Name;
            rewardInfo.Icon = info.icon;
            rewardInfo.IconBG = info.iconbg;
            rewardInfo.Count = count;
            rewardInfo.Desc = info.description;
            RewardItem rewardItem = RewardItemArray[pos];
            rewardItem.FillRewardData(rewardInfo);
            RewardItemCenterGO.SetShowItem(pos + 1, 1);
        }

        /// <summary>
        /// Same slot filling as SetItemReward, but name, icon, background and description come from
        /// the tank config entry.
        /// </summary>
        public void SetTankReward(uint id, uint count, int pos)
        {
            TankAttrInfo tankInfo = Singleton<ConfigManager>.Instance.TankAttrConfig.GetInfo(id);
            IconInfo iconInfo = Singleton<ConfigManager>.Instance.IconConfig.GetInfo();

            RewardGoodsInfo rewardInfo = new RewardGoodsInfo();
            rewardInfo.Name = tankInfo.Name;
            rewardInfo.Icon = tankInfo.Icon;
            rewardInfo.IconBG = tankInfo.BgIcon;
            rewardInfo.Count = count;
            rewardInfo.Desc = tankInfo.Desc;
            RewardItem rewardItem = RewardItemArray[pos];
            rewardItem.FillRewardData(rewardInfo);
            RewardItemCenterGO.SetShowItem(pos + 1, 1);
        }

        /// <summary>
        /// These two methods set the button pair directly and override the choice made by
        /// SetAwardButtonVisible until it runs again.
        /// </summary>
        public void ShowAwardButton()
        {
            AwardButton.gameObject.SetActive(true);
            ComfirmButton.gameObject.SetActive(false);
        }

        public void ShowComfirmButton()
        {
            AwardButton.gameObject.SetActive(false);
            ComfirmButton.gameObject.SetActive(true);
        }
    }
}
