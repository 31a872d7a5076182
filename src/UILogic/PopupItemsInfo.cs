/*
 * Shows a detail popup for one item, a tank or gold. It fills a title, description, icon pair,
 * count and an acquisition-hint line, then opens through PopupManager. The three show methods
 * differ only in their data source: item config, Global.GetTankInfo, or the single config plus the
 * store-type config. Confirm only hides the popup.
 */
using UnityEngine;
using System.Collections.Generic;
using Config;
using Common;
using Data;

namespace UILogic
{
    public class PopupItemsInfo : PopupBase
    {
        #region Field

        public UILabel mTitleLabel;
        public UILabel mDescLabel;
        public UILabel mGetLabel;

        public UISprite mIconGroundSprite;
        public UISprite mIconSprite;

        public UIButton mComfirmButton;

        public UILabel mCountLabel;

        #endregion


        #region Inherit

        public override void CheckWidgets()
        {

        }

        public override void Init()
        {

        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(mComfirmButton.gameObject).onClick = OnClickComfirm;
        }

        public override void Reset()
        {

        }

        public override void RegisterEvent()
        {

        }

        #endregion


        #region Function

        private void OnClickComfirm(GameObject go)
        {
            Hide();
        }

        /// <summary>
        /// Each sprite's atlas is looked up by that sprite's own name, so the background and the
        /// icon may come from different atlases.
        /// </summary>
        private void SetIcon(string iconBG, string icon)
        {
            mIconGroundSprite.atlas = AllAtlas.Instance.GetAtlas(iconBG);
            mIconGroundSprite.spriteName = iconBG;

            mIconSprite.atlas = AllAtlas.Instance.GetAtlas(icon);
            mIconSprite.spriteName = icon;
        }

        /// <summary>
        /// A count of zero shows nothing; 12 shows "x12".
        /// </summary>
        private void SetCount(ulong count)
        {
            if (count == 0)
            {
                mCountLabel.text = string.Empty;
            }
            else
            {
                mCountLabel.text = "x" + count;
            }
        }

        public void ShowItemsInfo(uint itemID, ulong count = 0)
        {
            ItemInfo itemInfo = ConfigManager.Instance.ItemConfig.GetInfo(itemID);

            mTitleLabel.text = itemInfo.Name;
            mDescLabel.text = itemInfo.description;

            SetIcon(itemInfo.iconbg, itemInfo.icon);
            SetCount(count);

            // Only items with ItemType 1 that have an entry in the depot material config get a
            // hint: the shared getWay prefix followed by that entry's getWay. Every other case
            // clears the label so a previous item's hint is not left showing.
            if (itemInfo.ItemType == 1)
            {
                Dictionary<uint, DepotMaterialInfo> infoDict = ConfigManager.Instance.DepotMaterialConfig.GetInfoDict();
                if (infoDict.ContainsKey(itemID))
                {
                    mGetLabel.text = ConfigManager.Instance.SingleConfig.GetInfo().getWay
                        + infoDict[itemID].getWay;
                }
                else
                {
                    mGetLabel.text = string.Empty;
                }
            }
            else
            {
                mGetLabel.text = string.Empty;
            }

            PopupManager.Instance.ShowPopup(PopupType.ItemsInfo);
        }

        public void ShowTankInfo(uint tankID, ulong count = 0)
        {
            RewardGoodsInfo info = Global.GetTankInfo(tankID, count);

            mTitleLabel.text = info.Name;
            mDescLabel.text = info.Desc;

            SetIcon(info.IconBG, info.Icon);
            SetCount(count);

            // Tanks never get an acquisition hint, and clearing it removes one left by an earlier
            // ShowItemsInfo.
            mGetLabel.text = string.Empty;

            PopupManager.Instance.ShowPopup(PopupType.ItemsInfo);
        }

        public void ShowGoldInfo(ulong count)
        {
            SingleInfo single = ConfigManager.Instance.SingleConfig.GetInfo();

            mTitleLabel.text = single.GoldStr;
            mDescLabel.text = single.GoldDesc;

            // Gold's icon pair comes from the store-type config rather than the item config.
            StoreTypeInfo info = ConfigManager.Instance.StoreTypeConfig.GetInfo(1);
            SetIcon(info.iconGround, info.icon);
            SetCount(count);

            mGetLabel.text = string.Empty;

            PopupManager.Instance.ShowPopup(PopupType.ItemsInfo);
        }

        #endregion

    }
}
