/*
 * Shows a red-bag activity panel: the activity text and two reward groups read from config, each
 * group filling its own row of goods slots. Init first hides every slot, then FillAwardData reads
 * reward entries 1 and 2 from RedBagRewardConfig and fills the content row and the red-bag row
 * from them. The activity text and the tip text come from one SingleInfo, which is fetched on
 * first use and kept for later calls. The close button hands over to the ActivityNotice screen,
 * and the tips button shows the tip text in a popup.
 */
namespace UILogic
{
    using Common;
    using Config;
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using UnityEngine;

    public class UIRedBag : UIBase
    {
        public UIButton mBuyBtn;
        public UIButton mCloseBtn;
        public List<SingleGoodsGO> mContentItemLst = new List<SingleGoodsGO>();
        public UILabel mDesLabel;
        public UILabel mGoldLabel;
        public List<SingleGoodsGO> mRedBagItemLst = new List<SingleGoodsGO>();
        public UIButton mTipsBtn;
        public UILabel mTimeLabel;
        private SingleInfo m_singleInfo;
        /// <summary>
        /// Keys into RedBagRewardConfig: the first fills mContentItemLst, the second fills
        /// mRedBagItemLst.
        /// </summary>
        private uint rewardType1 = 1;
        private uint rewardType2 = 2;

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(this.mCloseBtn.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnCloseUI);
            UIEventListenerEx.Get(this.mBuyBtn.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnBuyRedBag);
            UIEventListenerEx.Get(this.mTipsBtn.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnOpenTipUI);
        }

        public override void CheckWidgets()
        {
        }

        /// <summary>
        /// Both rows are filled the same way. A gold amount above zero takes slot 0, and the parsed
        /// props follow from the next slot on, stopping when the slots run out. E.g. gold 500,
        /// three props and four slots: slot 0 shows gold and slots 1 to 3 show props; with five
        /// props, props four and five are not shown.
        /// </summary>
        private void FillAwardData()
        {
            this.mDesLabel.text = this.getSingleInfo().RedBagActivityContent;
            RedBagRewardInfo info = Singleton<ConfigManager>.Instance.RedBagRewardConfig.GetInfo(this.rewardType1);
            RedBagRewardInfo info2 = Singleton<ConfigManager>.Instance.RedBagRewardConfig.GetInfo(this.rewardType2);
            // Items is split into id/count entries, with '=' and ';' as the separators.
            List<RewardGoodsInfo> propList = Global.GetPropList(info.Items, '=', ';');
            List<RewardGoodsInfo> list2 = Global.GetPropList(info2.Items, '=', ';');
            int index = 0;
            if (info.Gold > 0)
            {
                this.mContentItemLst[index].InitGoods(EGoodsType.Gold, 0, (ulong) info.Gold);
                index++;
            }
            for (int i = 0; i < propList.Count && index + i < this.mContentItemLst.Count; i++)
            {
                this.mContentItemLst[index + i].InitGoods(EGoodsType.Prop, propList[i].ID, propList[i].Count);
            }
            index = 0;
            if (info2.Gold > 0)
            {
                this.mRedBagItemLst[index].InitGoods(EGoodsType.Gold, 0, (ulong) info2.Gold);
                index++;
            }
            for (int j = 0; j < list2.Count && index + j < this.mRedBagItemLst.Count; j++)
            {
                this.mRedBagItemLst[index + j].InitGoods(EGoodsType.Prop, list2[j].ID, list2[j].Count);
            }
        }

        /// <summary>
        /// Fetched once and cached, so later config changes are not seen by this panel.
        /// </summary>
        private SingleInfo getSingleInfo()
        {
            if (this.m_singleInfo == null)
            {
                this.m_singleInfo = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
            }
            return this.m_singleInfo;
        }

        public override void Init()
        {
            // Hides every slot before filling, so the fill starts with all slots inactive.
            this.ResetItem();
            this.FillAwardData();
        }

        private void OnBuyRedBag(GameObject go)
        {
        }

        private void OnCloseUI(GameObject go)
        {
            Singleton<UIManager>.Instance.ShowUI(UIType.ActivityNotice);
        }

        private void OnOpenTipUI(GameObject go)
        {
            Singleton<PopupManager>.Instance.TipsPopup.ShowTips(this.getSingleInfo().RedBagActivityTipStr);
        }

        public override void RegisterEvent()
        {
        }

        public override void Reset()
        {
        }

        private void ResetItem()
        {
            for (int i = 0; i < this.mContentItemLst.Count; i++)
            {
                this.mContentItemLst[i].gameObject.SetActive(false);
            }
            for (int j = 0; j < this.mRedBagItemLst.Count; j++)
            {
                this.mRedBagItemLst[j].gameObject.SetActive(false);
            }
        }
    }
}
