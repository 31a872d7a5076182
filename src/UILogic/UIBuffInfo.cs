/*
 * Builds a scrollable table with one buff-goods item per entry of the buff type config, then
 * forwards owned-count, remaining-time and stop updates to those items. Items are created once in
 * Init and kept in mBuffGoodsItemList, where later updates find them by effect ID. Owned counts
 * refresh at once only while the BuffInfo screen is showing; otherwise a dirty flag defers the
 * refresh to the next Show. Each Show also shrinks every item and resets the table layout and
 * scroll bar.
 */
using UnityEngine;
using System.Collections.Generic;
using Config;
using Common;

namespace UILogic
{
    public class UIBuffInfo : UIBase
    {
        #region Cache Widgets

        public UIButton mCloseButton;
        public UITable mTable;
        public UIScrollView mScrollView;

        #endregion

        #region Member
        /// <summary>
        /// Starts true so the first Show fills owned counts, and is set again by SetOwnGoodsCount
        /// when it is called while the screen is hidden.
        /// </summary>
        private bool mDataChanged = true;
        private List<UIBuffGoodsItem> mBuffGoodsItemList = new List<UIBuffGoodsItem>();
        #endregion

        public List<UIBuffGoodsItem> GetBuffGoodsItemList()
        {
            return mBuffGoodsItemList;
        }

        public override void CheckWidgets()
        {
        }

        public override void Init()
        {
            FillData();
        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(mCloseButton.gameObject).onClick = OnClickClose;
        }

        public override void Reset()
        {

        }

        public override void RegisterEvent()
        {

        }

        private void OnClickClose(GameObject go)
        {
            Singleton<UIManager>.Instance.ShowUI(UIType.Main);
        }

        public override void Show()
        {
            base.Show();
            // Applies the owned-count refresh that was deferred while the screen was hidden, then
            // clears the flag.
            if( mDataChanged )
            {
                SetOwnGoodsCount();
                mDataChanged = false;
            }
            ShrinkAllItem();
        }

        public void RefreshAllItem()
        {
            foreach (UIBuffGoodsItem item in mBuffGoodsItemList)
            {
                item.RefreshItem();
            }            
        }

        private void ShrinkAllItem()
        {
            foreach (UIBuffGoodsItem item in mBuffGoodsItemList)
            {
                item.ShrinkItem();
            }

            // After every item is shrunk, the table is asked to reposition and the scroll bar
            // value goes back to 0.
            mTable.repositionNow = true;
            mScrollView.verticalScrollBar.value = 0f;
        }

        private void AddItem(BuffTypeInfo info)
        {
            UIItemPrefabInfo uiItemPrefab = Singleton<ConfigManager>.Instance.UIItemPrefabConfig.GetInfo();
            GameObject itemObject = NGUITools.AddChild(mTable.gameObject, ResourcesManager.LoadPrefab(uiItemPrefab.BuffGoodsItem));
            UIBuffGoodsItem item = itemObject.GetComponent<UIBuffGoodsItem>();
            // Each item gets the scroll view and the table's vertical padding before the
            // CheckWidgets, Init, BindingEvent, Reset sequence. FillData runs last, so its data is
            // applied after Reset.
            item.InitAutoCenterItem(mScrollView, mTable.padding.y);
            item.CheckWidgets();
            item.Init();
            item.BindingEvent();
            item.Reset();
            item.FillData(info);

            mBuffGoodsItemList.Add(item);
        }

        private void FillData()
        {
            Dictionary<uint, BuffTypeInfo> infoDict = Singleton<ConfigManager>.Instance.BuffTypeConfig.GetInfoDict();
            // Item order follows the dictionary's value enumeration order.
            foreach (var info in infoDict.Values)
            {
                AddItem(info);
            }

            mTable.repositionNow = true;
        }

        public void SetOwnGoodsCount()
        {
            // While the screen is hidden, no item is touched; mDataChanged makes the next Show do
            // the update instead.
            if (Singleton<UIManager>.Instance.IsShow(UIType.BuffInfo))
            {
                foreach (UIBuffGoodsItem item in mBuffGoodsItemList)
                {
                    item.SetOwnGoodsCount();
                }
            }
            else
            {
                mDataChanged = true;
            }
        }

        public void SetBuffTime(uint id, long surplusTime)
        {
            // Unlike owned counts, a time update that arrives while the screen is hidden is
            // dropped, not deferred. Only the first item whose EffectID matches is updated.
            if(Singleton<UIManager>.Instance.IsShow(UIType.BuffInfo))
            {
                foreach (UIBuffGoodsItem item in mBuffGoodsItemList)
                {
                    if (id == item.EffectID)
                    {
                        item.SetBuffTime(surplusTime);
                        break;
                    }
                }
            }            
        }

        public void StopBuff(uint effectID)
        {
            // Runs whether or not the screen is shown. It stops at the first item with a matching
            // EffectID, and an unknown ID does nothing.
            foreach (UIBuffGoodsItem item in mBuffGoodsItemList)
            {
                if (effectID == item.EffectID)
                {
                    item.StopBuff();
                    break;
                }
            }
        }
    }
}
