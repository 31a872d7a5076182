/*
 * A single mall entry that shows one piece of goods and starts its purchase. FillData stores the
 * MallGoodsInfo, takes the name and price from it, and looks up icons, description and effect flag
 * in the item config. A click on the buy button checks gold, then opens the shared buy-count
 * confirm popup with this item's callback bound. Once a positive count is confirmed, it hides that
 * popup, shows the wait popup and sends a buy request carrying the goods index and count. FillData
 * must run before the first click, because the purchase reads the stored goods info.
 */
using System;
using System.Linq;
using UnityEngine;
using Config;
using Common;


namespace UILogic
{
    public class UIMallItem : UIItemBase
    {
        public UISprite mIconGroundSprite;
        public UISprite mIconSprite;
        public UILabel mNameLabel;
        public UILabel mDescLabel;
        public UILabel mReqGoldLabel;

        public UIButton mBuyButton;

        public GameObject mEffectGO;

        /// <summary>
        /// Set by FillData and read by AskBuyGoods and OnBuyCountComfirm; it stays null until
        /// FillData has run.
        /// </summary>
        private MallGoodsInfo mMallGoodsInfo;

        public override void CheckWidgets()
        {
            
        }

        public override void Init()
        {
        }

        public override void BindingEvent()
        {
            // mBuyButton must be assigned before BindingEvent runs, since its gameObject is
            // dereferenced here.
            UIEventListenerEx.Get(mBuyButton.gameObject).onClick = OnClickBuy;
        }

        public override void Reset()
        {
        }

        void OnClickBuy(GameObject go)
        {
            AskBuyGoods();
        }

        public void FillData(MallGoodsInfo goodsInfo)
        {
            mMallGoodsInfo = goodsInfo;
            // Only the sprites, description and effect flag come from this config entry; name and
            // price come from the mall goods info itself.
            ItemInfo info = ConfigManager.Instance.ItemConfig.GetInfo(goodsInfo.ItemID);

            mNameLabel.text = goodsInfo.Name;
            mReqGoldLabel.text = goodsInfo.Price.ToString();
            mIconGroundSprite.atlas = AllAtlas.Instance.GetAtlas(info.iconbg);
            mIconGroundSprite.spriteName = info.iconbg;
            mIconSprite.atlas = AllAtlas.Instance.GetAtlas(info.icon);
            mIconSprite.spriteName = info.icon;
            mDescLabel.text = info.description;
            // For example, isEffect 0 hides mEffectGO and isEffect 1 shows it.
            mEffectGO.SetActive(info.isEffect > 0);
        }


        /// <summary>
        /// 询求购买商品
        /// </summary>
        private void AskBuyGoods()
        {
            // When GoldEnough returns false, this method opens no popup and sends nothing.
            if (Global.GoldEnough(mMallGoodsInfo.Price))
            {
                // The callback is bound before ShowTips so the shared popup reports its count back
                // to this item rather than to the one that used it last.
                PopupManager.Instance.BuyCountComfirmPopup.BindingComfirm(OnBuyCountComfirm);
                PopupManager.Instance.BuyCountComfirmPopup.ShowTips(mMallGoodsInfo.Price, mMallGoodsInfo.Name);
            }
        }

        private void OnBuyCountComfirm(int count)
        {
            // A count of zero or less returns and leaves the confirm popup open; any positive
            // count survives the uint cast below unchanged.
            if (count <= 0)
            {
                return;
            }
            PopupManager.Instance.HidePopup(PopupType.BuyCountComfirm);
            PopupManager.Instance.ShowPopup(PopupType.Wait);
            Network.NetworkClient.Instance.SendMsgBuyGoods(mMallGoodsInfo.Index, (uint)count);
        }
    }
}
