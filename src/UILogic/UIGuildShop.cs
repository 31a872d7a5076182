/*
 * Drives the guild shop screen. Its prop tab holds items built once from shop config, and its gem
 * tab holds items rebuilt from each server gem list. Network responses call the public
 * FillPropData and FillGemData, which store the player's donation total, fill the items and, when
 * the total changed, recheck every item's donation condition. Exchange replies find their item by
 * the index the caller stored earlier through CurAskExchangePropIndex or CurAskExchangeGemIndex.
 * Gem data is requested on the first gem tab click after each opening, and a guild level change
 * made while hidden is applied on the next Show.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Common;
using Data;
using Config;
using Network;

namespace UILogic
{
    public class UIGuildShop : UIBase
    {
        public UIButton mCloseButton;
        public UILabel mMyDonationLabel;
        public UIButton mPropTipsButton;
        public UIToggleEx mPropToggle;
        public UISprite mPropContentSprite;
        public UIGrid mPropGrid;
        public UIScrollView mPropScrollView;
        public UIButton mGemTipsButton;
        public UIToggleEx mGemToggle;
        public UISprite mGemContentSprite;
        public UIGrid mGemGrid;
        /// <summary>
        /// Donation total from the latest server reply; each change reruns the donation condition
        /// on every item.
        /// </summary>
        uint mOwnDonation;
        List<UIGuildShopItem> mPropItemList = new List<UIGuildShopItem>();
        List<UIGuildShopItem> mGemItemList = new List<UIGuildShopItem>();
        /// <summary>
        /// Set when the guild level changes while the shop is hidden, and consumed by the next
        /// Show.
        /// </summary>
        bool mDataChanged = false;
        /// <summary>
        /// Item index of the exchange in flight, set from outside before the request and matched in
        /// the success handlers.
        /// </summary>
        uint mCurAskExchangePropIndex = 0;
        uint mCurAskExchangeGemIndex = 0;
        /// <summary>
        /// Task whose go-to tip is shown once on the next Show and then cleared.
        /// </summary>
        uint mTaskGotoID = 0;
        /// <summary>
        /// Stays true until gem data arrives; Hide resets it, so after reopening the shop the gem
        /// tab click requests gems again.
        /// </summary>
        bool mFirstAskGemInfo = true;

        public uint OwnDonation
        { get { return mOwnDonation; } }

        public uint CurAskExchangePropIndex
        { set { mCurAskExchangePropIndex = value; } }

        public uint CurAskExchangeGemIndex
        { set { mCurAskExchangeGemIndex = value; } }

        public uint TaskGotoID
        { set { mTaskGotoID = value; } }

        #region Init
        public override void CheckWidgets()
        {
            
        }

        public override void Init()
        {
            
        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(mCloseButton.gameObject).onClick = OnClickClose;
            UIEventListenerEx.Get(mPropTipsButton.gameObject).onClick = OnClickPropTips;
            UIEventListenerEx.Get(mGemTipsButton.gameObject).onClick = OnClickGemTips;
            UIEventListenerEx.Get(mGemToggle.gameObject).onClick = OnClickGemTab;
        }
        #endregion //Init

        public override void Reset()
        {
            
        }

        public override void RegisterEvent()
        {
            
        }

        /// <summary>
        /// Always opens on the prop tab with the scroll bar set to 0, after applying any deferred
        /// guild level change.
        /// </summary>
        public override void Show()
        {
            base.Show();
            if(mDataChanged)
            {
                GuildLvlChanged();
                mDataChanged = false;
            }
            SetSelectTab(EGuildShopTab.Prop);
            mPropScrollView.verticalScrollBar.value = 0f;
            if(mTaskGotoID != 0)
            {
                TaskInfo taskInfo = Singleton<ConfigManager>.Instance.TaskConfig.GetInfo(mTaskGotoID);
                FlyTips.ShowTaskTips(taskInfo.goToTips);
                mTaskGotoID = 0;
            }
        }

        public override void Hide()
        {
            base.Hide();
            mFirstAskGemInfo = true;
        }

        private void OnClickClose(GameObject go)
        {
            Singleton<UIManager>.Instance.ShowUI(UIType.Guild);
        }

        private void OnClickPropTips(GameObject go)
        {
            SingleInfo singleInfo = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
            Singleton<PopupManager>.Instance.TipsPopup.ShowTips(singleInfo.GuildShopPropTips);
        }

        private void OnClickGemTips(GameObject go)
        {
            SingleInfo singleInfo = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
            Singleton<PopupManager>.Instance.TipsPopup.ShowTips(singleInfo.GuildShopGemTips);
        }

        /// <summary>
        /// Only sends the request while no gem data has arrived since the shop was last hidden.
        /// </summary>
        private void OnClickGemTab(GameObject go)
        {
            if(mFirstAskGemInfo)
            {
                Singleton<NetworkClient>.Instance.SendMsgGetLegionGemInfo();
            }
        }

        /// <summary>
        /// One flag drives both toggles and both content panels, so exactly one tab is checked and
        /// visible.
        /// </summary>
        void SetSelectTab(EGuildShopTab tab)
        {
            bool flag = tab == EGuildShopTab.Prop;
            mPropToggle.value = flag;
            mPropContentSprite.gameObject.SetActive(flag);
            mGemToggle.value = !flag;
            mGemContentSprite.gameObject.SetActive(!flag);
        }

        void SetOwnDonation()
        {
            mMyDonationLabel.text = mOwnDonation.ToString();
        }

        /// <summary>
        /// Destroys the gem item objects and empties the list so FillGemData can rebuild it from
        /// scratch.
        /// </summary>
        void DestroyAllGem()
        {
            foreach(UIGuildShopItem item in mGemItemList)
            {
                UnityEngine.Object.Destroy(item.gameObject);
            }
            mGemItemList.Clear();
        }

        /// <summary>
        /// Instantiates the shop item prefab under the grid and runs the widget, init, event and
        /// reset steps in order, then fills the item from config by type and index.
        /// </summary>
        void AddItem(List<UIGuildShopItem> itemList, UIGrid grid, EGuildShopGoodsType type, uint index)
        {
            UIItemPrefabInfo info = Singleton<ConfigManager>.Instance.UIItemPrefabConfig.GetInfo();
            GameObject obj = NGUITools.AddChild(grid.gameObject, ResourcesManager.LoadPrefab(info.GuildShopItem));
            UIGuildShopItem item = obj.GetComponent<UIGuildShopItem>();
            item.CheckWidgets();
            item.Init();
            item.BindingEvent();
            item.Reset();
            item.FillConfigData(type, index);
            itemList.Add(item);
        }

        /// <summary>
        /// Prop items are created only on the first fill; later fills only update the exchanged
        /// counts. Props not in the exchanged list have their count set back to zero.
        /// </summary>
        void FillPropData(List<uint> exchangedPropList)
        {
            SetOwnDonation();
            if( mPropItemList.Count <= 0 )
            {
                Dictionary<uint, LegionShopPropInfo> propDictInfo = Singleton<ConfigManager>.Instance.LegionShopPropConfig.GetInfoDict();
                foreach (LegionShopPropInfo shopPropInfo in propDictInfo.Values)
                {
                    AddItem(mPropItemList, mPropGrid, EGuildShopGoodsType.Prop, shopPropInfo.Idx);
                }
                mPropGrid.repositionNow = true;
            }
            // Repeated indexes in the server list become counts through ConvertExchangeList.
            Dictionary<uint, uint> exchangedPropDic = ConvertExchangeList(exchangedPropList);
            // Items missing from the exchanged list are set to zero first; then each listed index
            // updates its matching item, and an index with no item is skipped.
            foreach(UIGuildShopItem item in mPropItemList)
            {
                if(!exchangedPropDic.ContainsKey(item.Index))
                {
                    item.SetExchangedCount(0);
                    item.SetDonationCondition();
                }
            }
            foreach(KeyValuePair<uint,uint> exchangedProp in exchangedPropDic)
            {
                foreach(UIGuildShopItem item in mPropItemList)
                {
                    if(exchangedProp.Key == item.Index)
                    {
                        item.SetExchangedCount(exchangedProp.Value);
                        item.SetDonationCondition();
                        break;
                    }
                }
            }
        }

        public void FillPropData(uint ownDonation, List<uint> exchangedPropList)
        {
            // The change is measured before the total is overwritten. This reply also closes the
            // wait popup and opens the shop UI, so the shop becomes visible once prop data has
            // arrived.
            bool isChanged = mOwnDonation != ownDonation;
            mOwnDonation = ownDonation;
            Singleton<PopupManager>.Instance.HidePopup(PopupType.Wait);
            Singleton<UIManager>.Instance.ShowUI(UIType.GuildShop);
            FillPropData(exchangedPropList);
            if(isChanged)
            {
                DonationChanged();
            }
        }

        /// <summary>
        /// Gem items are always rebuilt, one per key of gemDic, and each value becomes that gem's
        /// exchanged count. The grid is told to reposition once the new children are added.
        /// </summary>
        void FillGemData(Dictionary<uint, uint> gemDic)
        {
            SetOwnDonation();
            DestroyAllGem();
            foreach(uint idx in gemDic.Keys)
            {
                AddItem(mGemItemList, mGemGrid, EGuildShopGoodsType.Gem, idx);
            }
            mGemGrid.repositionNow = true;
            foreach(KeyValuePair<uint, uint> exchangedGem in gemDic)
            {
                foreach(UIGuildShopItem item in mGemItemList)
                {
                    if(exchangedGem.Key == item.Index)
                    {
                        item.SetExchangedCount(exchangedGem.Value);
                        item.SetDonationCondition();
                        break;
                    }
                }
            }
        }

        public void FillGemData(uint ownDonation, Dictionary<uint, uint> gemDic)
        {
            bool isChanged = mOwnDonation != ownDonation;
            mOwnDonation = ownDonation;
            // Clearing the flag stops later gem tab clicks from asking again until Hide.
            mFirstAskGemInfo = false;
            FillGemData(gemDic);
            if(isChanged)
            {
                DonationChanged();
            }
        }

        /// <summary>
        /// Counts how often each index appears. For example, [4, 9, 4] gives {4: 2, 9: 1}, and an
        /// empty list gives an empty dictionary.
        /// </summary>
        Dictionary<uint, uint> ConvertExchangeList(List<uint> exchangedList)
        {
            Dictionary<uint, uint> dic = new Dictionary<uint, uint>();
            foreach(uint itemIdx in exchangedList)
            {
                if(dic.ContainsKey(itemIdx))
                {
                    dic[itemIdx]++;
                }
                else
                {
                    dic.Add(itemIdx, 1);
                }
            }
            return dic;
        }

        /// <summary>
        /// Updates the donation label and reruns the donation condition on every prop and gem item,
        /// because the total is shared by all of them.
        /// </summary>
        void DonationChanged()
        {
            SetOwnDonation();
            foreach(UIGuildShopItem propItem in mPropItemList)
            {
                propItem.SetDonationCondition();
            }
            foreach(UIGuildShopItem gemItem in mGemItemList)
            {
                gemItem.SetDonationCondition();
            }
        }

        /// <summary>
        /// Closes the wait popup, stores the new total, and passes the success to the first prop
        /// item whose index matches the stored one, then rechecks all items. If no item matches,
        /// only the total and the conditions are refreshed.
        /// </summary>
        public void ExchangePropSuccess(uint ownDonation)
        {
            Singleton<PopupManager>.Instance.HidePopup(PopupType.Wait);
            mOwnDonation = ownDonation;
            foreach(UIGuildShopItem item in mPropItemList)
            {
                if(mCurAskExchangePropIndex == item.Index)
                {
                    item.ExchangeSuccess();
                    break;
                }
            }
            DonationChanged();
        }

        /// <summary>
        /// Follows the same flow for gems, matching against the stored gem index.
        /// </summary>
        public void ExchangeGemSuccess(uint ownDonation)
        {
            Singleton<PopupManager>.Instance.HidePopup(PopupType.Wait);
            mOwnDonation = ownDonation;
            foreach(UIGuildShopItem item in mGemItemList)
            {
                if(mCurAskExchangeGemIndex == item.Index)
                {
                    item.ExchangeSuccess();
                    break;
                }
            }
            DonationChanged();
        }

        /// <summary>
        /// When the shop is visible, prop items recheck their unlock state at once; otherwise the
        /// flag defers this to the next Show. Gem items are not rechecked here.
        /// </summary>
        public void GuildLvlChanged()
        {
            if(Singleton<UIManager>.Instance.IsShow(UIType.GuildShop))
            {
                foreach(UIGuildShopItem item in mPropItemList)
                {
                    item.SetIsUnlock();
                }
            }
            else
            {
                mDataChanged = true;
            }
        }
    }
}
