/*
 * Shows one buff item in a shop row and lets the player use an owned copy or buy and use it.
 * FillData records the item ID and mall goods index and fills icons, name, description and price
 * from the item and mall configs. SetOwnGoodsCount reads the owned count and shows either the Use
 * button or the Buy And Use button. The click handlers bound in Start send network messages that
 * rely on those two stored IDs, so FillData has to run before a click.
 */
using System;
using UnityEngine;
using Config;
using Data;
using Common;
using Network;

namespace UILogic
{
    public class BuffGoodsGO : MonoBehaviour
    {
        public GameObject NewbieHighlightBuyAndUseButton = null;
        public GameObject NewbieClickBuyAndUseButton = null;

        public UISprite mIconGroundSprite = null;
        public UISprite mIconSprite = null;
        public UILabel mNameLabel = null;
        public UILabel mDescLabel = null;
        public UILabel mOwnCountLabel = null;
        public UILabel mPriceLabel = null;
        public UIButton mUseButton = null;
        public UIButton mBuyAndUseButton = null;
        /// <summary>
        /// Item config ID set by FillData; it keys the item-use message and the owned-count lookup.
        /// </summary>
        private uint mID = 0;
        /// <summary>
        /// Mall goods index set by FillData; it keys the price lookup and the buy-and-use message.
        /// </summary>
        private uint mGoodsIndex = 0;

        private void Start()
        {
            CheckWidgets();
            // BindingEvent dereferences both buttons, so both must be assigned in the inspector
            // before Start runs.
            BindingEvent();
        }

        private void CheckWidgets()
        {
        }

        private void BindingEvent()
        {
            UIEventListenerEx.Get(mUseButton.gameObject).onClick = OnClickUse;
            UIEventListenerEx.Get(mBuyAndUseButton.gameObject).onClick = OnClickBuyAndUse;
        }

        private void OnClickUse(GameObject go)
        {
            // Uses exactly one copy of the item, with an empty string as the extra argument.
            NetworkClient.Instance.SendMsgItemUse(mID, 1, String.Empty);
        }

        private void OnClickBuyAndUse(GameObject go)
        {
            MallGoodsInfo info = ConfigManager.Instance.MallGoodsConfig.GetInfo(mGoodsIndex);
            // When GoldEnough returns false, this handler does nothing further itself.
            if (Global.GoldEnough(info.Price))
            {
                // Once the guide is finished, the count popup lets the player choose a quantity
                // and hands it to PopupComfirmBuy; during the guide the two-button popup always
                // buys a count of one.
                if (RoleBaseData.Instance.NewbieGuideFinish())
                {
                    // The confirm callback is bound before the popup is shown, so it is already in
                    // place when the player can press confirm.
                    PopupManager.Instance.BuyCountComfirmPopup.BindingComfirm(PopupComfirmBuy);
                    PopupManager.Instance.BuyCountComfirmPopup.ShowTips(info.Price, info.Name);
                }
                else
                {
                    PopupManager.Instance.TwoButtonPopup.BindingComfirm(PopupGuideComfirmBuy);
                    SingleInfo singleInfo = ConfigManager.Instance.SingleConfig.GetInfo();
                    // The format slots receive {0} the price, {1} the fixed count 1 and {2} the
                    // goods name.
                    string content = String.Format(singleInfo.buyGoodsTips, info.Price, 1, info.Name);
                    PopupManager.Instance.TwoButtonPopup.ShowTips(content, String.Empty);
                }
            }
        }

        private void PopupGuideComfirmBuy(GameObject go)
        {
            // The two-button popup is hidden here and the wait popup is shown before the request
            // is sent.
            PopupManager.Instance.HidePopup(PopupType.TwoButton);
            PopupManager.Instance.ShowPopup(PopupType.Wait);
            NetworkClient.Instance.SendMsgBuyAndUse(mGoodsIndex, 1);
        }

        private void PopupComfirmBuy(int count)
        {
            PopupManager.Instance.ShowPopup(PopupType.Wait);
            // Passes on the quantity chosen in the count popup unchanged.
            NetworkClient.Instance.SendMsgBuyAndUse(mGoodsIndex, count);
        }

        public void FillData(uint id, uint goodsIndex)
        {
            mID = id;
            mGoodsIndex = goodsIndex;

            ItemInfo itemInfo = ConfigManager.Instance.ItemConfig.GetInfo(mID);
            mIconGroundSprite.atlas = AllAtlas.Instance.GetAtlas(itemInfo.iconbg);
            mIconGroundSprite.spriteName = itemInfo.iconbg;
            mIconSprite.atlas = AllAtlas.Instance.GetAtlas(itemInfo.icon);
            mIconSprite.spriteName = itemInfo.icon;
            mNameLabel.text = itemInfo.Name;
            mDescLabel.text = itemInfo.description;

            MallGoodsInfo mallGoodsInfo = ConfigManager.Instance.MallGoodsConfig.GetInfo(goodsIndex);
            mPriceLabel.text = mallGoodsInfo.Price.ToString();
        }

        public void SetOwnGoodsCount()
        {
            // Reads the count for mID, so FillData must have set the ID first.
            uint ownGoodsCount = RoleItemData.Instance.GetCount(mID);
            SingleInfo singleInfo = ConfigManager.Instance.SingleConfig.GetInfo();
            mOwnCountLabel.text = String.Format(singleInfo.propCount, ownGoodsCount);

            // A count of zero shows only Buy And Use; any other count, for example 3, shows only
            // Use.
            bool isOwnGoods = ownGoodsCount != 0;
            mUseButton.gameObject.SetActive(isOwnGoods);
            mBuyAndUseButton.gameObject.SetActive(!isOwnGoods);
        }
    }
}
