/*
 * First-recharge gift panel: a config description, reward slots filled by index, and buttons to
 * close, recharge or claim. Callers fill slots through SetItemReward or SetTankReward.
 * SetAwardState picks which of the claim and recharge buttons is visible.
 */
using Config;
using Logic;
using Common;

namespace UILogic
{
    public class UIFirstRechargeGift : UIBase
    {
        const int cRewardGoodsCount = 4;

        public UIButton CloseButton;
        public UILabel DescLabel;
        public UIButton RechargeButton;
        public UIButton AwardButton;
        public RewardItem[] RewardItemArray;

        public override void CheckWidgets()
        {
            // Each reward slot runs its full setup sequence: CheckWidgets, Init, BindingEvent,
            // Reset.
            foreach (RewardItem item in RewardItemArray)
            {
                item.CheckWidgets();
                item.Init();
                item.BindingEvent();
                item.Reset();
            }
        }

        public override void Init()
        {
            SetDesc();
        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(CloseButton.gameObject).onClick = OnClickClose;
            UIEventListenerEx.Get(RechargeButton.gameObject).onClick = OnClickRecharge;
            UIEventListenerEx.Get(AwardButton.gameObject).onClick = OnAwardHandler;
        }

        public override void Reset()
        {
        }

        public override void RegisterEvent()
        {
            
        }

        private void OnClickClose(UnityEngine.GameObject go)
        {
            // Closing opens the Main UI rather than hiding this panel directly.
            Singleton<UIManager>.Instance.ShowUI(UIType.Main);
        }

        private void OnClickRecharge(UnityEngine.GameObject go)
        {
            Singleton<UIManager>.Instance.ShowUI(UIType.Recharge);
        }

        private void SetDesc()
        {
            SingleInfo info = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
            DescLabel.text = info.FirstRechargeGiftDesc;
        }


        /// <summary>
        /// 显示Item物品的信息
        /// </summary>
        /// <param name="id">物品 id</param>
        public void SetItemReward(uint id, uint count, int pos)
        {
            // Copies the item's name, icon, background and description from config, plus the given
            // count, into the slot at pos. pos must be a valid index into RewardItemArray.
            ItemInfo info = Singleton<ConfigManager>.Instance.ItemConfig.GetInfo(id);
            RewardGoodsInfo goodsInfo = new RewardGoodsInfo();
            goodsInfo.Name = info.Name;
            goodsInfo.Icon = info.icon;
            goodsInfo.IconBG = info.iconbg;
            goodsInfo.Count = count;
            goodsInfo.Desc = info.description;

            RewardItem item = RewardItemArray[pos];
            item.FillRewardData(goodsInfo);
        }

        /// <summary>
        /// 显示Item坦克的信息
        /// </summary>
        /// <param name="id">坦克 id</param>
        public void SetTankReward(uint id, uint count, int pos)
        {
            // Same as SetItemReward, but the display fields come from the tank attribute config.
            TankAttrInfo info = Singleton<ConfigManager>.Instance.TankAttrConfig.GetInfo(id);
            IconInfo icon = Singleton<ConfigManager>.Instance.IconConfig.GetInfo();
            RewardGoodsInfo goodsInfo = new RewardGoodsInfo();
            goodsInfo.Name = info.Name;
            goodsInfo.Icon = info.Icon;
            goodsInfo.IconBG = info.BgIcon;
            goodsInfo.Count = count;
            goodsInfo.Desc = info.Desc;

            RewardItem item = RewardItemArray[pos];
            item.FillRewardData(goodsInfo);
        }

        private void OnAwardHandler(UnityEngine.GameObject go)
        {
            // The wait popup stays up until a response closes it. The request goes through
            // ActivityManager with a fixed event pair and an empty string argument.
            Singleton<PopupManager>.Instance.ShowPopup(PopupType.Wait);
            Singleton<ActivityManager>.Instance.OnServerEvent(1,
                3, string.Empty);
        }

        /// <summary>
        /// 设置领取按钮是否可用
        /// </summary>
        public void SetAwardState(bool b)
        {
            // Exactly one of the two buttons is visible: true shows claim and hides recharge, and
            // false does the reverse.
            AwardButton.gameObject.SetActive(b);
            RechargeButton.gameObject.SetActive(!b);
        }
    }
}
