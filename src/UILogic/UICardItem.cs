/*
 * Drives one recharge-card entry in a UI list. FillConfigInfo copies the card's static data:
 * index, name, price and a description built from a config format string. FillData then sets the
 * remaining-days text, the buy button's visibility and the award button's state from per-player
 * card data. Clicking buy starts a platform payment with the stored index and price, or shows a
 * tip when AppDefine.OpenPay is false. Clicking award shows a wait popup and sends a reward
 * request for the stored index. Both clicks depend on FillConfigInfo having run first.
 */
namespace UILogic
{
    using Common;
    using Config;
    using Network;
    using Plugin;
    using UnityEngine;

    public class UICardItem : UIItemBase
    {
        /// <summary>
        /// Selects which config string SetAwardText writes; any other value leaves the label
        /// unchanged.
        /// </summary>
        private enum EAwardTextType
        {
            Award = 1,
            AlreadyAward = 2
        }

        public UILabel NameLabel;
        public UILabel RMBLabel;
        public UILabel SurplusDaysLabel;
        public UILabel DescLabel;
        public UIButton BuyButton;
        public UIButtonEx AwardButton;
        public UILabel AwardLabel;

        /// <summary>
        /// Stays zero until FillConfigInfo sets it, and is sent with both buy and award requests.
        /// </summary>
        private uint mIndex;
        private uint mCardReqRMB;
        private string mCardName = string.Empty;

        public uint Index
        {
            get { return this.mIndex; }
        }

        public override void CheckWidgets()
        {
        }

        public override void Init()
        {
        }

        public override void BindingEvent()
        {
            // Each handler receives the clicked GameObject but does not use it.
            UIEventListenerEx.Get(BuyButton.gameObject).onClick = this.OnClickBuy;
            UIEventListenerEx.Get(AwardButton.gameObject).onClick = this.OnClickAward;
        }

        public override void Reset()
        {
        }

        private void OnClickBuy(GameObject go)
        {
            if (AppDefine.OpenPay)
            {
                // The uint price is passed as a float, so 30 becomes 30f.
                Singleton<PlatformProxy>.Instance.Pay(PayItemType.Card, mIndex, (float)mCardReqRMB);
            }
            else
            {
                var config = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
                FlyTips.ShowSingle(config.CurVersionNotOpenTips);                
            }
        }

        private void OnClickAward(GameObject go)
        {
            Singleton<PopupManager>.Instance.ShowPopup(PopupType.Wait);
            Singleton<NetworkClient>.Instance.SendMsgGetGoldCardReward(this.mIndex);
        }

        public void FillConfigInfo(RechargeCardInfo cardInfo)
        {
            this.mIndex = cardInfo.Idx;
            this.NameLabel.text = cardInfo.Name;
            this.RMBLabel.text = cardInfo.RMB + "RMB";
            var config = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
            // The config format string gets BuyGold as {0} and AwardGold as {1}.
            this.DescLabel.text = string.Format(config.RechargeCardDesc, cardInfo.BuyGold, cardInfo.AwardGold);
            this.mCardReqRMB = cardInfo.RMB;
            this.mCardName = cardInfo.Name;
        }

        public void FillData(RechargeCardData data)
        {
            this.AwardButton.isEnabled = data.CanAward;
            var config = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
            // -1 shows ForeverStr and hides buy, 0 shows empty text with buy visible, and a
            // positive value such as 5 fills config.SurplusDays with 5.
            if (data.SurplusDays == -1)
            {
                this.SurplusDaysLabel.text = config.ForeverStr;
                this.BuyButton.gameObject.SetActive(false);
            }
            else if (data.SurplusDays == 0)
            {
                this.SurplusDaysLabel.text = string.Empty;
                this.BuyButton.gameObject.SetActive(true);
            }
            else
            {
                this.SurplusDaysLabel.text = string.Format(config.SurplusDays, data.SurplusDays);
                this.BuyButton.gameObject.SetActive(true);
            }

            // The label reads AwardStr when CanAward is true or when SurplusDays is 0, even though
            // the button stays disabled in the latter case; any other value shows AlreadyAwardStr.
            if (data.CanAward)
            {
                this.SetAwardText(EAwardTextType.Award);
            }
            else if (data.SurplusDays == 0)
            {
                this.SetAwardText(EAwardTextType.Award);
            }
            else
            {
                this.SetAwardText(EAwardTextType.AlreadyAward);
            }
        }

        private void SetAwardText(EAwardTextType type)
        {
            var config = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
            if (type == EAwardTextType.Award)
            {
                this.AwardLabel.text = config.AwardStr;
            }
            else if (type == EAwardTextType.AlreadyAward)
            {
                this.AwardLabel.text = config.AlreadyAwardStr;
            }
        }

        /// <summary>
        /// Disables the award button and switches its label to AlreadyAwardStr without needing new
        /// RechargeCardData.
        /// </summary>
        public void SetAwardDisEnabled()
        {
            this.AwardButton.isEnabled = false;
            this.SetAwardText(EAwardTextType.AlreadyAward);
        }
    }
}
