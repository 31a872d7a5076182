/*
 * Shows one bag row and handles its Use button. FillData shows the item's icon, name, description,
 * owned count, effect and new flag. It enables the button only for USE_ITEM and DEFENSE_BASE
 * items, and IsRedBagItem may then mark the row as a red-bag entry and relabel the button.
 * OnClickUse checks the cases in a fixed order: red bag, the level gate for base defence, position
 * props, the base-move prop, then a count confirm popup or a single-use request. Every request
 * shows the wait popup first.
 */
using UnityEngine;
using Config;
using Data;
using Common;
using Network;
using System.Collections.Generic;

namespace UILogic
{
    public class UIBagItem : UIItemBase
    {
        public UISprite mIconGroundSprite;
        public UISprite mIconSprite;
        public UILabel mNameLabel;
        public UILabel mDescLabel;
        public UILabel mOwnCountLabel;
        public UIButton mUseButton;
        public UISprite mNewFlagSprite;
        public GameObject mEffectGO;
        public UILabel mBtnLabel;

        private uint mID;
        private uint mCount;
        private uint mSortIndex;

        private SingleInfo m_singleInfo;
        /// <summary>
        /// Starts true, but FillData sets it to false before anything else, so only a matching
        /// red-bag config entry with CanUse 0 makes it true again.
        /// </summary>
        private bool mIsRedBag = true;
        public uint ID
        {
            get
            {
                return mID;
            }
        }
        public uint SortIndex
        {
            get
            {
                return mSortIndex;
            }
        }
        public override void CheckWidgets()
        {
        }

        public override void Init()
        {
        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(mUseButton.gameObject).onClick = OnClickUse;
        }

        public override void Reset()
        {
            mID = 0;
            mCount = 0;
            mSortIndex = 0;
            mEffectGO.SetActive(false);
            gameObject.SetActive(false);
        }

        private void OnClickUse(GameObject go)
        {
            // A red bag passes the owned count and id to the slider popup, and none of the later
            // checks apply.
            if (mIsRedBag)
            {
                PopupManager.Instance.RedBagPopup.InitSlider((int)mCount,mID);
                return;
            }
            ItemInfo itemInfo = ConfigManager.Instance.ItemConfig.GetInfo(mID);
            // Base-defence items are blocked below WorldSceneOpenLvl. Example: at level 9 with an
            // open level of 10, a tip formatted with 10 is shown and nothing is sent.
            if (itemInfo.FunctionType == (int)EOperationType.DEFENSE_BASE)
            {
                BaseFormulaInfo baseFormula = ConfigManager.Instance.BaseFormulaConfig.GetInfo();
                if (RoleBaseData.Instance.Level < baseFormula.WorldSceneOpenLvl)
                {
                    SingleInfo singleInfo = ConfigManager.Instance.SingleConfig.GetInfo();
                    string tips = string.Format(singleInfo.NotReachWorldSceneOpenLvl, baseFormula.WorldSceneOpenLvl);
                    FlyTips.ShowSingle(tips);
                    return;
                }
            }
            ClientFormulaInfo clientFormulaInfo = ConfigManager.Instance.ClientFormulaConfig.GetInfo();
            if (mID == clientFormulaInfo.PositionBasePropID || mID == clientFormulaInfo.PositionResPropID)
            {
                PopupManager.Instance.UsePositionPopup.ShowPopup(mID);
                return;
            }

            if (mID == clientFormulaInfo.ChangeBasePosPropID)
            {
                // Any in-progress perform task blocks the base-move prop and shows a tip.
                // Otherwise one item is used at once.
                int performNum = RolePerformTaskData.Instance.GetPerformTaskDataDict().Count;
                if (performNum > 0)
                {
                    SingleInfo singleInfo = ConfigManager.Instance.SingleConfig.GetInfo();
                    FlyTips.ShowSingle(singleInfo.ChangeCityPositionTips);
                }
                else
                {
                    PopupManager.Instance.ShowPopup(PopupType.Wait);
                    NetworkClient.Instance.SendMsgItemUse(mID, 1, string.Empty);
                }
              
                return;
            }

            // With more than one item owned, the confirm popup gets the owned count and the item
            // name, and PopupComfirmUseGoods sends the chosen count. With one or none, a single
            // use is sent directly.
            if (mCount > 1)
            {
                PopupManager.Instance.UseCountComfirmPopup.BindingComfirm(PopupComfirmUseGoods);
                PopupManager.Instance.UseCountComfirmPopup.ShowTips((int)mCount, itemInfo.Name);
            }
            else
            {
                PopupManager.Instance.ShowPopup(PopupType.Wait);
                NetworkClient.Instance.SendMsgItemUse(mID, 1, string.Empty);
            }
        }

        private void PopupComfirmUseGoods(int count)
        {
            PopupManager.Instance.ShowPopup(PopupType.Wait);
            NetworkClient.Instance.SendMsgItemUse(mID, (uint)count, string.Empty);
        }

        public void FillData(ItemData itemData)
        {
            gameObject.SetActive(true);
            mIsRedBag = false;
            ItemInfo itemInfo = ConfigManager.Instance.ItemConfig.GetInfo(itemData.ItemID);
            mID = itemData.ItemID;
            // Exposed through SortIndex; it comes from the item's bagArrange value.
            mSortIndex = itemInfo.bagArrange;
            mIconGroundSprite.atlas = AllAtlas.Instance.GetAtlas(itemInfo.iconbg);
            mIconGroundSprite.spriteName = itemInfo.iconbg;

            mIconSprite.atlas = AllAtlas.Instance.GetAtlas(itemInfo.icon);
            mIconSprite.spriteName = itemInfo.icon;

            mNameLabel.text = itemInfo.Name;
            mDescLabel.text = itemInfo.description;
            SetCount(itemData.Count);
            mEffectGO.SetActive(itemInfo.isEffect > 0);

            if (itemInfo.FunctionType == (int)EOperationType.USE_ITEM || itemInfo.FunctionType == (int)EOperationType.DEFENSE_BASE)
            {
                mUseButton.gameObject.SetActive(true);
                IsRedBagItem();
            }
            else
            {
                mUseButton.gameObject.SetActive(false);
            }
            // The new flag shows when GoodsUI.IsFillBagData is false.
            SetNewFlagVisible(!UIManager.Instance.GoodsUI.IsFillBagData);
        }

        /// <summary>
        /// Scans every red-bag config entry for this id. A match with CanUse 0 marks the row as a
        /// red bag and uses the give label; any other match uses the use label. With no match, the
        /// row stays not a red bag and the label is unchanged.
        /// </summary>
        private void IsRedBagItem()
        {
            List<RedBagItemInfo> infoList = ConfigManager.Instance.RedBagItemConfig.GetInfoList();
            foreach (RedBagItemInfo info in infoList)
            {
                if (info.Id.Equals(mID))
                {
                    if (info.CanUse.Equals(0))
                    {
                        mIsRedBag = true;
                        mBtnLabel.text = getSingleInfo().BagItemGiveBtnStr2;
                    }
                    else
                    {
                        mIsRedBag = false;
                        mBtnLabel.text = getSingleInfo().BagItemUseBtnStr;
                    }
                }
            }
        }
        public void SetCount(uint count)
        {
            mCount = count;
            SingleInfo singleInfo = ConfigManager.Instance.SingleConfig.GetInfo();
            // The label is the config prefix with the count appended, for example the prefix
            // followed by 3.
            mOwnCountLabel.text = singleInfo.ownItemCount + mCount;
        }

        public void SetNewFlagVisible(bool visible)
        {
            BitUnity.SetActiveSelf(mNewFlagSprite.gameObject, visible);
        }

        /// <summary>
        /// Reads the single config on the first call and reuses that result afterwards.
        /// </summary>
        private SingleInfo getSingleInfo()
        {
            if (m_singleInfo == null)
            {
                m_singleInfo = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
            }
            return m_singleInfo;
        }
    }

}
