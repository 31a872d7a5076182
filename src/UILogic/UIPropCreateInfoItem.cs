/*
 * Shows one producible prop in the device workshop list and sends its produce request. FillData
 * copies the config row into fields, parses the required item, fills icons and labels, and then
 * runs SetOwnPropCount, SetIsOpenProduce and OwnConditionChanged in that order, because each of
 * those reads the fields just set. OwnConditionChanged works out how many batches the player's
 * amethyst and required item can pay for and pushes that count into the count slider.
 * UpdateCountAndReqCondition, the slider's callback, then redraws the costs and the total time for
 * the chosen count. OnClickProduce sends the config index with the chosen count, and the
 * auto-centre base reaches the other entries through the workshop screen's list.
 */
namespace UILogic
{
    using System;
    using System.Collections.Generic;
    using Common;
    using Config;
    using Data;
    using Network;
    using UnityEngine;

    /// <summary>
    /// One prop the device workshop can make (a ProducePropInfo row): the prop and how many the
    /// player owns, and when expanded its costs (amethyst and a required item), the time, a count
    /// slider and the produce button. Below the required VIP level it shows that level instead.
    /// </summary>
    public class UIPropCreateInfoItem : AutoCenterItem<UIPropCreateInfoItem>
    {
        public UISprite mIconSprite;
        public UISprite mIconGroundSprite;
        public UILabel mNameLabel;
        public UILabel mDescLabel;
        public UILabel mOwnCountLabel;
        public UILabel mReqVipLabel;
        public UILabel mProduceTimeLabel;
        public UISprite mExpandStateSprite;
        public UISprite mShrinkStateSprite;
        public ReqResGO mReqAmethystGO;
        public ReqResGO mReqItemGO;
        public SliderGO mCountSliderGO;
        public UILabel mSumCountLabel;
        public UILabel mSumProduceTimeLabel;
        public UIButtonEx mProduceButton;

        /// <summary>
        /// mIdx is the value sent to the server by OnClickProduce, while mItemID only picks the
        /// icon, the name and the owned count.
        /// </summary>
        private uint mIdx;                      // 配置序号
        private uint mItemID;                   // 产出道具ID
        private uint mReqVip;
        private uint mReqAmethyst;
        private uint mReqItemID;
        private uint mReqItemCount;
        private uint mReqTime;
        /// <summary>
        /// mCanProduceCount is the affordable batch count, or 0 when any cost is short.
        /// mAskProduceCount is the count chosen on the slider, and every OwnConditionChanged resets
        /// it to the affordable count.
        /// </summary>
        private int mCanProduceCount;
        private int mAskProduceCount;

        public uint ItemID
        {
            get
            {
                return mItemID;
            }
        }

        /// <summary>
        /// Same setup order as the other auto-centre items: the widgets are set up here, before the
        /// owner's own lifecycle calls.
        /// </summary>
        public override void InitAutoCenterItem(UIScrollView scrollView, float tablePaddingY)
        {
            mScrollView = scrollView;
            mTablePaddingY = tablePaddingY;
            // The base-class versions are called explicitly, so this class's own Init and
            // BindingEvent overrides, which set the slider limit and the produce click, are not
            // run by this method.
            base.CheckWidgets();
            base.Init();
            base.BindingEvent();
            base.Reset();
        }

        public override void CheckWidgets()
        {
        }

        public override void Init()
        {
            // At most as many as the tank factory makes at once.
            int topLimit = (int)Singleton<ConfigManager>.Instance.BaseFormulaConfig.GetInfo().ProduceTankMostCount;
            // UpdateCountAndReqCondition is given to the slider as its count callback.
            mCountSliderGO.Init(UpdateCountAndReqCondition, topLimit);
        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(mProduceButton.gameObject).onClick = OnClickProduce;
        }

        public override void Reset()
        {
        }

        protected override List<UIPropCreateInfoItem> GetAllItemList()
        {
            // The auto-centre base works on the entries held by the workshop screen, so this entry
            // must be in that list.
            return Singleton<UIManager>.Instance.DeviceWorkshopUI.GetPropCreateInfoItemList();
        }

        protected override void RefreshAllItem()
        {
            Singleton<UIManager>.Instance.DeviceWorkshopUI.RefreshPropCreateInfoItem();
        }

        public void FillData(ProducePropInfo info)
        {
            // Every cost field is overwritten here, so a reused entry keeps nothing from the row
            // it showed before.
            gameObject.SetActive(true);
            mIdx = info.Idx;
            mItemID = info.ItemID;
            mReqVip = info.ReqVip;
            mReqAmethyst = info.ReqCrys;
            mReqTime = info.ReqTime;

            // The required item is one "id=count" pair; "null" or empty needs none.
            mReqItemID = 0;
            mReqItemCount = 0;
            if (!string.IsNullOrEmpty(info.ReqItem) && info.ReqItem != Global.cNullStr)
            {
                // For "7=2", the ID 7 comes from the first entry of the even list and the count 2
                // from the first entry of the uneven list. Only the first pair is used. If either
                // list is empty, both stay 0 and no item is required.
                AnalyticCellData cellData = Global.AnalyzeStrByTwoSymbol(info.ReqItem, '=', ';');
                if (cellData.GetEvenDataList().Count > 0 && cellData.GetUnevenDataList().Count > 0)
                {
                    mReqItemID = Convert.ToUInt32(cellData.GetEvenDataList()[0]);
                    mReqItemCount = Convert.ToUInt32(cellData.GetUnevenDataList()[0]);
                }
            }

            ItemInfo itemInfo = Singleton<ConfigManager>.Instance.ItemConfig.GetInfo(mItemID);
            mIconGroundSprite.atlas = AllAtlas.Instance.GetAtlas(itemInfo.iconbg);
            mIconGroundSprite.spriteName = itemInfo.iconbg;
            mIconSprite.atlas = AllAtlas.Instance.GetAtlas(itemInfo.icon);
            mIconSprite.spriteName = itemInfo.icon;
            mNameLabel.text = itemInfo.Name;
            mDescLabel.text = itemInfo.description;
            mProduceTimeLabel.text = Global.ToFormatTimeExp((float)mReqTime, false);

            StoreTypeInfo amethystInfo = Singleton<ConfigManager>.Instance.StoreTypeConfig.GetInfo((uint)EResStoreType.Amethyst);
            mReqAmethystGO.mResIconSprite.spriteName = amethystInfo.icon;
            mReqAmethystGO.mResNameLabel.text = amethystInfo.name;

            // With no item cost the row is hidden, but UpdateCountAndReqCondition still writes its
            // label, which then reads 0 because mReqItemCount is 0.
            mReqItemGO.gameObject.SetActive(mReqItemID != 0);
            if (mReqItemID != 0)
            {
                ItemInfo reqItemInfo = Singleton<ConfigManager>.Instance.ItemConfig.GetInfo(mReqItemID);
                mReqItemGO.mResIconSprite.atlas = AllAtlas.Instance.GetAtlas(reqItemInfo.icon);
                mReqItemGO.mResIconSprite.spriteName = reqItemInfo.icon;
                mReqItemGO.mResNameLabel.text = reqItemInfo.Name;
            }

            SetOwnPropCount();
            SetIsOpenProduce();
            OwnConditionChanged();
        }

        /// <summary>
        /// 拥有的道具数量
        /// </summary>
        public void SetOwnPropCount()
        {
            SingleInfo info = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
            // The config text ownItemCount is joined in front of the owned number by string
            // concatenation.
            mOwnCountLabel.text = info.ownItemCount + Singleton<RoleItemData>.Instance.GetCount(mItemID);
        }

        /// <summary>
        /// Below the required VIP level the entry can't be expanded and shows that level.
        /// </summary>
        public void SetIsOpenProduce()
        {
            // An equal VIP level counts as open. Only the visibility of the VIP label depends on
            // isOpen, since its text is written in both cases.
            bool isOpen = Singleton<RoleBaseData>.Instance.VIP >= mReqVip;
            SingleInfo info = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
            mReqVipLabel.text = string.Format(info.ReqVIPLvl, mReqVip);
            mReqVipLabel.gameObject.SetActive(!isOpen);
            mExpandStateSprite.gameObject.SetActive(isOpen);
            mShrinkStateSprite.gameObject.SetActive(isOpen);
            SetExtendItem(isOpen);
        }

        /// <summary>
        /// Amethyst or the required item changed: the marks, the affordable count and the costs are
        /// worked out again.
        /// </summary>
        public void OwnConditionChanged()
        {
            ulong ownAmethyst = Singleton<RoleResData>.Instance.ResData.Amethyst;
            // When no item is required the owned count is 0, and the item checks below are skipped
            // because mReqItemID is 0.
            uint ownReqItem = (mReqItemID != 0) ? Singleton<RoleItemData>.Instance.GetCount(mReqItemID) : 0;

            bool enough = true;
            // Each cost row gets a mark sprite and the owned amount. The amount is written in red
            // when the player is short, and any short cost clears enough.
            if (ownAmethyst >= mReqAmethyst)
            {
                mReqAmethystGO.mResIsEnoughSprite.spriteName = "Hook";
                mReqAmethystGO.mOwnResLabel.text = Global.ResToDownString(ownAmethyst);
            }
            else
            {
                enough = false;
                mReqAmethystGO.mResIsEnoughSprite.spriteName = "Fork";
                mReqAmethystGO.mOwnResLabel.text = "[ff0000]" + Global.ResToDownString(ownAmethyst);
            }
            if (mReqItemID != 0)
            {
                if (ownReqItem >= mReqItemCount)
                {
                    mReqItemGO.mResIsEnoughSprite.spriteName = "Hook";
                    mReqItemGO.mOwnResLabel.text = ownReqItem.ToString();
                }
                else
                {
                    enough = false;
                    mReqItemGO.mResIsEnoughSprite.spriteName = "Fork";
                    mReqItemGO.mOwnResLabel.text = "[ff0000]" + ownReqItem.ToString();
                }
            }

            // The smallest number of full batches any cost can pay for.
            ulong canCount = (ulong)Singleton<ConfigManager>.Instance.BaseFormulaConfig.GetInfo().ProduceTankMostCount;
            // Integer division gives whole batches. For example, with a limit of 10, a cost of 300
            // and 1000 amethyst owned, 1000 / 300 = 3, so canCount drops to 3. An item cost of 2
            // with 5 owned then gives 5 / 2 = 2. A zero cost is skipped, which also keeps it out
            // of the division.
            if (mReqAmethyst > 0 && ownAmethyst / mReqAmethyst < canCount)
            {
                canCount = ownAmethyst / mReqAmethyst;
            }
            if (mReqItemID != 0 && mReqItemCount > 0 && ownReqItem / mReqItemCount < canCount)
            {
                canCount = ownReqItem / mReqItemCount;
            }
            mCanProduceCount = enough ? (int)canCount : 0;
            // The request starts at the full affordable count, and at 0 the button and the slider
            // are disabled.
            mAskProduceCount = mCanProduceCount;

            mProduceButton.isEnabled = mCanProduceCount > 0;
            mCountSliderGO.ModifyCanSummitCount(mCanProduceCount);
            mCountSliderGO.SetStartValue(mCanProduceCount);
            mCountSliderGO.AllEnabled = mCanProduceCount > 0;
            // Passing -1 keeps the count just set and redraws the cost labels.
            UpdateCountAndReqCondition(-1);
        }

        /// <summary>
        /// askCount -1 keeps the current request; with nothing affordable the cost of one shows.
        /// </summary>
        private void UpdateCountAndReqCondition(int askCount)
        {
            if (askCount > -1)
            {
                mAskProduceCount = askCount;
            }
            // When nothing is affordable, the costs and time of a single batch are shown, but the
            // total count reads 0. For example, with 3 affordable and 2 chosen, a cost of 300 and
            // a time of 60 show 600 amethyst, a count of 2 and a time of 120.
            int count = (mCanProduceCount != 0) ? mAskProduceCount : 1;
            mReqAmethystGO.mReqResLabel.text = Global.ResToUpString((long)(count * mReqAmethyst));
            mReqItemGO.mReqResLabel.text = (count * mReqItemCount).ToString();
            mSumCountLabel.text = ((mCanProduceCount != 0) ? mAskProduceCount : 0).ToString();
            mSumProduceTimeLabel.text = Global.ToFormatTimeExp((float)(mReqTime * count), true);
        }

        /// <summary>
        /// Nothing is sent unless the workshop queue has room; the wait popup stays until the
        /// answer.
        /// </summary>
        private void OnClickProduce(GameObject go)
        {
            // This stops a zero count, whether from the slider or from an unaffordable row.
            if (mAskProduceCount <= 0)
            {
                return;
            }
            uint queueCount = Singleton<RoleQueuesData>.Instance.GetPropQueueCount();
            // Whether a prop can be queued is decided from the number of prop queues in use. When
            // that check fails, nothing is sent and no wait popup opens.
            if (Global.RoleWaitQueueIsEnough(queueCount))
            {
                Singleton<PopupManager>.Instance.ShowPopup(PopupType.Wait);
                Singleton<NetworkClient>.Instance.SendMsgProEquip(mIdx, (uint)mAskProduceCount);
            }
        }
    }
}
