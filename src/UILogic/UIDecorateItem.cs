/*
 * Shows one decoration entry and lets the player buy it through a confirmation popup.
 * FillConfigData stores the entry's ID and fills the icon, name and cost label. A click later
 * looks the entry up again by that ID. When its MoneyType is 1, the click checks the gold balance
 * first, then opens a two-button popup. Confirming that popup hides it, shows a wait popup and
 * sends the decorate request with the stored ID. FillConfigData has to run before any click,
 * because mID otherwise stays zero.
 */
using System.Collections.Generic;
using Common;
using Config;
using UnityEngine;

namespace UILogic
{
    public class UIDecorateItem : UIItemBase
    {
        public UISprite mIconSprite;
        public UILabel mNameLabel;
        public UILabel mCostDescLabel;
        public UIButtonEx mAddDecorateButton;

        private uint mID;


        public override void CheckWidgets()
        {
        }

        public override void Init()
        {
        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(mAddDecorateButton.gameObject).onClick = OnClickAddDecorate;
        }

        public override void Reset()
        {
        }


        private void OnClickAddDecorate(GameObject go)
        {
            DecorateInfo info = GetDecorateInfo(mID);
            // Only MoneyType 1 is checked against Global.GoldEnough; any other currency goes
            // straight to the confirmation popup.
            if (info.MoneyType == 1u && Global.GoldEnough(info.Money) == false)
            {
                return;
            }

            // 购买
            string str = Singleton<ConfigManager>.Instance.StoreTypeConfig.GetInfo(info.MoneyType).name;
            string desc = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo().costMoneyDecorateTips;
            // The tips template gets the price as {0} and the currency name as {1}.
            string tips = string.Format(desc, info.Money, str);
            Singleton<PopupManager>.Instance.TwoButtonPopup.ShowTips(tips, string.Empty);
            // The confirm callback is bound after ShowTips, so each click rebinds the popup's
            // confirm to this item's handler.
            Singleton<PopupManager>.Instance.TwoButtonPopup.BindingComfirm(PopupComfirmAddDecorate);
        }

        private void PopupComfirmAddDecorate(GameObject go)
        {
            Singleton<PopupManager>.Instance.HidePopup(PopupType.TwoButton);
            Singleton<PopupManager>.Instance.ShowPopup(PopupType.Wait);
            Singleton<Network.NetworkClient>.Instance.SendMsgCSDecorate(mID);
        }

        /// <summary>
        /// Scans the whole decoration config list for the first entry whose ID matches. If none
        /// matches, it logs an error and returns null.
        /// </summary>
        private DecorateInfo GetDecorateInfo(uint id)
        {
            List<DecorateInfo> infoList = Singleton<ConfigManager>.Instance.DecorateConfig.GetInfoList();
            foreach( DecorateInfo info in infoList)
            {
                if (id == info.ID)
                {
                    return info;
                }
            }
            Output.Error(string.Format("UIDecorateItem.GetDecorateInfo, id={0} is error", id));
            return null;
        }

        public void SetAddDecorateButtonState(bool flag)
        {
            mAddDecorateButton.isEnabled = flag;
        }

        public void FillConfigData(DecorateInfo info)
        {
            mID = info.ID;

            mIconSprite.spriteName = info.icon;
            mNameLabel.text = info.name;

            string moneyTypeStr = Singleton<ConfigManager>.Instance.StoreTypeConfig.GetInfo(info.MoneyType).name;
            SingleInfo singleInfo = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
            // The label is built by plain concatenation: CostStr, then the amount, then the
            // currency name. With a price of 100 the result is CostStr followed by "100" and the
            // name.
            mCostDescLabel.text = singleInfo.CostStr + info.Money + moneyTypeStr;
        }
    }
}
