/*
 * Drives the depot store window. FillData destroys any existing items and creates one item per
 * EResStoreType value. The Gold value gets a gold store prefab and every other value gets a
 * resource store prefab. All items go into mResStoreItemList, and the gold item is also kept in
 * mGoldStoreItem. Show and FillData both refresh the protection text, gold, goods counts,
 * resources and output. The public change handlers do the same work only while this window is
 * visible. Show also collapses every item and enables dragging only once the newbie guide is
 * finished.
 */
using System;
using System.Collections.Generic;
using Common;
using Config;
using Data;
using UnityEngine;

namespace UILogic
{
    public class UIDepotStore : UIBase
    {
        public GameObject NewbieHighlightClose;
        public GameObject NewbieClickClose;

        public UIButton mCloseButton;
        public UILabel mSketchLabel;
        public UITable mTable;
        public UIScrollView mScrollView;

        /// <summary>
        /// The gold item is held both here and in mResStoreItemList. This field serves SetOwnGold,
        /// and the list serves every loop.
        /// </summary>
        private UIGoldStoreItem mGoldStoreItem = null;
        private List<UIResStoreItem> mResStoreItemList = new List<UIResStoreItem>();


        public List<UIResStoreItem> GetResStoreItemList()
        {
            return mResStoreItemList;
        }


        public override void CheckWidgets()
        {
        }

        public override void Init()
        {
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
            // Registers OwnResChanged, which refreshes resource info only while the window is
            // shown.
            Singleton<EventManager>.Instance.AddOwnResChanged(OwnResChanged);
        }


        public override void Show()
        {
            base.Show();

            SetDepotProtect();
            SetOwnGold();
            SetOwnGoodsCount();
            SetOwnResInfo();
            SetOutputResInfo();

            // Collapses items after the refresh calls, so each Show starts with all items shrunk
            // and scrolled to the top position.
            ShrinkAllItem();

            bool flag = Singleton<RoleBaseData>.Instance.NewbieGuideFinish();

            // Dragging stays disabled on every item while the newbie guide is unfinished.
            SetWidgetDragEnabled(flag);
        }

        // onclick
        private void OnClickClose(GameObject go)
        {
            Singleton<UIManager>.Instance.ShowUI(UIType.Main);
        }


        // 恢复所有用于缩进的item
        public void RefreshAllItem()
        {
            foreach (UIResStoreItem item in mResStoreItemList)
            {
                item.RefreshItem();
            }
        }

        // 收起所有大item
        private void ShrinkAllItem()
        {
            foreach (UIResStoreItem item in mResStoreItemList)
            {
                item.ShrinkItem();
            }

            // Item sizes change on shrink, so the table is asked to re-layout and the vertical
            // scroll bar is reset to 0.
            mTable.repositionNow = true;
            mScrollView.verticalScrollBar.value = 0;
        }


        // 清空创建的item
        private void ClearAllItem()
        {
            if (mGoldStoreItem != null)
            {
                GameObject.Destroy(mGoldStoreItem.gameObject);
                mGoldStoreItem = null;
            }

            foreach (UIResStoreItem item in mResStoreItemList)
            {
                GameObject.Destroy(item.gameObject);
            }
            mResStoreItemList.Clear();
        }

        // 适配数据
        public void FillData()
        {
            // Clearing first means repeated FillData calls rebuild the items instead of adding
            // duplicates.
            ClearAllItem();

            // Enum.GetValues returns the values in ascending order of their underlying numbers, so
            // items are created in that order.
            foreach (EResStoreType eResType in Enum.GetValues(typeof(EResStoreType)))
            {
                if (eResType == EResStoreType.Gold)
                {
                    AddGoldStoreItem((uint)eResType);
                }
                else
                {
                    AddResStoreItem((uint)eResType);
                }
            }

            // New children were added under the table, so it is asked to re-layout.
            mTable.repositionNow = true;

            SetDepotProtect();
            SetOwnGold();
            SetOwnGoodsCount();
            SetOwnResInfo();
            SetOutputResInfo();
        }

        private void AddGoldStoreItem(uint type)
        {
            Config.UIItemPrefabInfo itemPrefabInfo = Singleton<ConfigManager>.Instance.UIItemPrefabConfig.GetInfo();

            // NGUITools.AddChild instantiates the loaded prefab as a child of the table.
            GameObject resItem = NGUITools.AddChild(mTable.gameObject, Common.ResourcesManager.LoadPrefab(itemPrefabInfo.GoldItem));
            UIGoldStoreItem item = resItem.GetComponent<UIGoldStoreItem>();
            // Every created item goes through CheckWidgets, Init, BindingEvent and Reset in this
            // order before it is filled with data.
            item.CheckWidgets();
            item.Init();
            item.BindingEvent();
            item.Reset();

            
            item.FillConfigData(type);
            // Because the gold item is also in the list, the loops over mResStoreItemList reach it
            // as well: shrink, counts, resources, output and buff lookups.
            mResStoreItemList.Add(item);
            mGoldStoreItem = item;   // 钻石放在首位，方便查找  
        }

        private void AddResStoreItem(uint type)
        {
            Config.UIItemPrefabInfo itemPrefabInfo = Singleton<ConfigManager>.Instance.UIItemPrefabConfig.GetInfo();

            GameObject resItem = NGUITools.AddChild(mTable.gameObject, Common.ResourcesManager.LoadPrefab(itemPrefabInfo.ResStoreItem));
            UIResStoreItem item = resItem.GetComponent<UIResStoreItem>();
            // The resource item is given the scroll view and the table's vertical padding before
            // its lifecycle calls run.
            item.InitAutoCenterItem(mScrollView, mTable.padding.y);
            item.CheckWidgets();
            item.Init();
            item.BindingEvent();
            item.Reset();

            item.FillData(type);
            mResStoreItemList.Add(item);

            // Checks the length before reading index 1, so items with fewer than two buff goods
            // entries are skipped here.
            if (item.mBuffGoodsGOArray.Length >= 2)
            {
                Global.DeleteNormalGuidePanelComponent((item.mBuffGoodsGOArray[1].NewbieHighlightBuyAndUseButton));
            }
            Global.DeleteNormalGuidePanelComponent(item.NewbieHighlightItem);
        }

        // 设置仓库保护
        private void SetDepotProtect()
        {
            Config.SingleInfo info = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
            mSketchLabel.text = string.Format(info.StoreProtectDesc, Global.ResToDownString(Singleton<Data.RoleResData>.Instance.DepotProtect));
        }

        // 仓库保护值改变
        public void DepotProtectChanged()
        {
            // Called from outside; it only refreshes while the window is shown, and Show refreshes
            // everything on the next open.
            if (Singleton<UIManager>.Instance.IsShow(UIType.DepotStore))
            {
                SetDepotProtect();
            }
        }

        // 金币
        private void SetOwnGold()
        {
            if (mGoldStoreItem != null)
            {
                mGoldStoreItem.SetGoldCount();
            }
        }

        // 金币改变
        public void OwnGoldChanged()
        {
            if (Singleton<UIManager>.Instance.IsShow(UIType.DepotStore))
            {
                SetOwnGold();
            }
        }

        // 每个物品数量
        private void SetOwnGoodsCount()
        {
            foreach (UIResStoreItem item in mResStoreItemList)
            {
                item.SetOwnGoodsCount();
            }
        }

        // 物品种类 和 每个物品数量 改变
        public void OwnGoodsChanged()
        {
            if (Singleton<UIManager>.Instance.IsShow(UIType.DepotStore))
            {
                SetOwnGoodsCount();
            }
        }


        // 设置资源信息
        private void SetOwnResInfo()
        {
            foreach (UIResStoreItem item in mResStoreItemList)
            {
                item.ResUpdate();
            }
        }

        // 资源改变
        public void OwnResChanged()
        {
            if (Singleton<UIManager>.Instance.IsShow(UIType.DepotStore))
            {
                SetOwnResInfo();
            }
        }


        // 产量和最大容量
        private void SetOutputResInfo()
        {
            foreach (UIResStoreItem item in mResStoreItemList)
            {
                item.OutputResUpdate();
            }
        }

        // 产量信息更新
        public void OutputResUpdate()
        {
            if (Singleton<UIManager>.Instance.IsShow(UIType.DepotStore))
            {
                SetOutputResInfo();
            }
        }

        // 设置buff倒计时
        public void SetBuffTime(uint effectID, long surplusTime)
        {
            // Only the first item whose EffectID matches is updated. Nothing happens while the
            // window is hidden.
            if (Singleton<UIManager>.Instance.IsShow(UIType.DepotStore))
            {
                foreach (UIResStoreItem item in mResStoreItemList)
                {
                    if (effectID == item.EffectID)
                    {
                        item.SetBuffTime(surplusTime);
                        return;
                    }
                }
            }
        }

        // 停止buff,变成非激活状态
        public void StopBuff(uint effectID)
        {
            // Unlike SetBuffTime, this runs whether or not the window is shown, and stops at the
            // first matching item.
            foreach (UIResStoreItem item in mResStoreItemList)
            {
                if (effectID == item.EffectID)
                {
                    item.StopBuff();
                    return;
                }
            }
        }

        public UIResStoreItem GetResStoreItem(int index)
        {
            // The index counts positions in creation order, including the gold item. An index
            // outside the list throws ArgumentOutOfRangeException.
            return mResStoreItemList[index];
        }

        private void SetWidgetDragEnabled(bool enabled)
        {
            foreach (var item in mResStoreItemList)
            {
                item.SetWidgetsDragEnabled(enabled);
            }
        }
    }
}
