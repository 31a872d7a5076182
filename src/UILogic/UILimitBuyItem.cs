/*
 * One purchasable goods entry. FillData stores the goods index, price, bought count and limit and
 * fills the labels. SetBuyState then derives the count text and whether the buy button is enabled.
 * Buying goes through a gold check and a two-button confirmation, then sends a request through
 * ActivityManager carrying the index. UILimitBuy.BuyGoodsSuccess later calls BuyGoodsSuccess here
 * to raise the count.
 */
using System;
using UnityEngine;
using Logic;
using Common;
using Config;

namespace UILogic
{
    /// <summary>
    /// 名称：限时抢购Item
    /// 描述：
    /// 功能：
    /// </summary>
    public class UILimitBuyItem : UIItemBase
    {
        // = Binding Start =
        public SingleGoodsGO GoodsGO;
        public UILabel NameLabel;
        public UILabel CountLabel;
        public UILabel CostGoldLabel;
        public UILabel RealCostGoldLabel;
        public UILabel DiscountLabel;
        public UIButtonEx BuyButton;
        // = BInding End =

        /// <summary>
        /// 索引
        /// </summary>
        private uint mIndex = 0;

        /// <summary>
        /// 已购买数量
        /// </summary>
        private uint mCurBuyCount = 0;

        /// <summary>
        /// 限制数量
        /// </summary>
        private uint mLimitCount = 0;

        /// <summary>
        /// 需要钻石
        /// </summary>
        private uint mReqGold = 0;

        /// <summary>
        /// UILimitBuy.BuyGoodsSuccess matches purchase confirmations against this value.
        /// </summary>
        public uint Index
        {
            get { return mIndex; }
        }

        #region 继承UIItem
        public override void CheckWidgets()
        {
        }

        public override void Init()
        {
        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(BuyButton.gameObject).onClick = OnClickBuy;
        }

        public override void Reset()
        {
        }
        #endregion 继承UIItem

        /// <summary>
        /// 点击购买
        /// </summary>
        private void OnClickBuy(GameObject go)
        {
            // Nothing here runs when GoldEnough returns false; no confirmation opens.
            if(Global.GoldEnough(mReqGold))
            {
                // The confirm callback is bound before the popup is shown, so its confirm button
                // calls this item's PopupComfirmBuy.
                PopupManager.Instance.TwoButtonPopup.BindingComfirm(PopupComfirmBuy);
                SingleInfo info = ConfigManager.Instance.SingleConfig.GetInfo();
                // The tip is filled with the price, a quantity of 1 and the item name, since each
                // confirmation buys one.
                string tips = string.Format(info.buyGoodsTips, mReqGold, 1, NameLabel.text);
                PopupManager.Instance.TwoButtonPopup.ShowTips(tips, string.Empty);
            } 
        }

        /// <summary>
        /// 弹窗点击确定购买
        /// </summary>
        private void PopupComfirmBuy(GameObject go)
        {
            PopupManager.Instance.HidePopup(PopupType.TwoButton);
            PopupManager.Instance.ShowPopup(PopupType.Wait);
            // Sends only the goods index as a string; UILimitBuy.BuyGoodsSuccess finds this item
            // again by the same index.
            ActivityManager.Instance.OnClientEvent(17u, 1701u, mIndex.ToString());
        }

        /// <summary>
        /// 填充
        /// </summary>
        public void FillData(ActivityXianGou.RoleGoodParam goodsInfo)
        {
            mIndex = goodsInfo.good.index;
            mReqGold = goodsInfo.good.act_price;
            mCurBuyCount = goodsInfo.buy_count;
            mLimitCount = goodsInfo.good.limit;

            // The goods are shown as a Box with a count of 1, and the name comes from the item
            // config for the same id.
            GoodsGO.InitGoods(EGoodsType.Box, goodsInfo.good.item, 1UL);
            ItemInfo item = ConfigManager.Instance.ItemConfig.GetInfo(goodsInfo.good.item);
            NameLabel.text = item.Name;
            CostGoldLabel.text = goodsInfo.good.cost_price.ToString();
            RealCostGoldLabel.text = mReqGold.ToString();
            DiscountLabel.text = goodsInfo.good.preferential_strength + "%";

            SetBuyState();
        }

        /// <summary>
        /// 设置购买状态
        /// </summary>
        public void SetBuyState()
        {
            CountLabel.text = mCurBuyCount + "/" + mLimitCount;

            // For example, 2 bought with a limit of 2 disables the button, and a limit of 0
            // disables it from the start.
            if (mCurBuyCount >= mLimitCount)
            {
                BuyButton.isEnabled = false;
            }
            else
            {
                BuyButton.isEnabled = true;
            }
        }

        /// <summary>
        /// 购买成功
        /// </summary>
        public void BuyGoodsSuccess()
        {
            // Raises the count by one per confirmed purchase, then rechecks the button against the
            // limit.
            mCurBuyCount++;
            SetBuyState();
        }
    }
}
