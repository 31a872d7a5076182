/*
 * Runs the resource build-area screen: two tabs, base and special, each holding a grid of plot
 * items built from one prefab. FillData rebuilds both grids from the config maximum and the role's
 * unlocked counts, then hands the role's build data to the first plots in order. Later server
 * replies update plots in place: CreateStart marks the plot a build goes to as Upgrade, CreateBack
 * fills that plot, SetItemData matches by ID and index, and RemoveSuccess frees a base plot. After
 * base plots change, SortBaseResItem renames them to set their grid order. All of these index into
 * the two item lists, so FillData must have run first.
 */
using System;
using System.Collections.Generic;
using Common;
using Config;
using Data;
using UnityEngine;

namespace UILogic
{
    public class UIResBuildArea : UIBase
    {
        #region UI模型

        public UIButton mCloseButton;
        public UIToggleEx mBaseResToggle;
        public UIToggleEx mSpecialResToggle;
        public UISprite mBaseResContentSprite;
        public UISprite mSpecialResContentSprite;
        public UIGrid mBaseResGrid;
        public UIGrid mSpecialResGrid;

        #endregion

        #region MyRegion

        public GameObject NewbieHighlightClose;
        public GameObject NewbieClickClose;

        /// <summary>
        /// Plots are kept in creation order: the first ComBuildCount (or SpeBuildCount) start
        /// unlocked and the rest start locked. SetOpenLand relies on these positions.
        /// </summary>
        private List<UIResItem> mBaseResItemList = new List<UIResItem>();
        private List<UIResItem> mSpecialResItemList = new List<UIResItem>();
        /// <summary>
        /// Cleared each time CreateStart runs, so a tap is used for at most one build.
        /// </summary>
        private UIResItem mTappedItem;

        #endregion

        #region 继承方法

        public override void CheckWidgets()
        {}

        public override void Init()
        {}

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(mCloseButton.gameObject).onClick = OnClickClose;
        }

        public override void Reset()
        {}

        public override void RegisterEvent()
        {}

        /// <summary>
        /// Selects the base tab before hiding, so the screen opens on it next time unless ShowTab
        /// picks the other tab.
        /// </summary>
        public override void Hide()
        {
            SetSelectedTab(true);
            base.Hide();
        }

        #endregion

        #region 按钮事件函数

        /// <summary>
        /// Closing shows the main screen through UIManager rather than hiding this screen directly.
        /// </summary>
        private void OnClickClose(GameObject go)
        {
            Singleton<UIManager>.Instance.ShowUI(UIType.Main);
        }

        #endregion

        public void ShowTab(EBuildAreaTab tab)
        {
            Singleton<UIManager>.Instance.ShowUI(UIType.ResBuildArea);
            // Shows the screen before picking the tab; any other tab value leaves the selection as
            // it was.
            switch (tab)
            {
                case EBuildAreaTab.BaseRes:
                    SetSelectedTab(true);
                    break;
                case EBuildAreaTab.SpecialRes:
                    SetSelectedTab(false);
                    break;
            }
        }

        /// <summary>
        /// Keeps the two toggles and the two content sprites opposite, so exactly one tab is
        /// selected and shown at a time.
        /// </summary>
        private void SetSelectedTab(bool baseResSelected)
        {
            mBaseResToggle.value = baseResSelected;
            mBaseResContentSprite.gameObject.SetActive(baseResSelected);
            mSpecialResToggle.value = !baseResSelected;
            mSpecialResContentSprite.gameObject.SetActive(!baseResSelected);
        }

        /// <summary>
        /// Lays the plots out anew: the plots of an earlier fill (the base data again after a
        /// reconnect) go first.
        /// </summary>
        public void FillData()
        {
            // Unity's Destroy takes effect at the end of the frame, but the lists are cleared at
            // once, so later calls no longer reach the old items.
            foreach (UIResItem item in mBaseResItemList)
            {
                Destroy(item.gameObject);
            }
            foreach (UIResItem item in mSpecialResItemList)
            {
                Destroy(item.gameObject);
            }
            mBaseResItemList.Clear();
            mSpecialResItemList.Clear();
            uint baseMaxCount = Singleton<ConfigManager>.Instance.ResBuildingSumConfig.GetInfo(1).MaxCount;
            uint specialMaxCount = Singleton<ConfigManager>.Instance.ResBuildingSumConfig.GetInfo(3).MaxCount;
            // E.g. a maximum of 6 with ComBuildCount 4 gives four Idle plots followed by two Lock
            // plots. The special grid is built the same way from SpeBuildCount.
            for (int i = 0; i < baseMaxCount; ++i)
            {
                if (i < Singleton<RoleResBuildData>.Instance.ComBuildCount)
                {
                    AddItem(ECreateResType.BaseRes, EResItemState.Idle);
                }
                else
                {
                    AddItem(ECreateResType.BaseRes, EResItemState.Lock);
                }
            }
            mBaseResGrid.repositionNow = true;
            for (int i = 0; i < specialMaxCount; ++i)
            {
                if (i < Singleton<RoleResBuildData>.Instance.SpeBuildCount)
                {
                    AddItem(ECreateResType.SpecialRes, EResItemState.Idle);
                }
                else
                {
                    AddItem(ECreateResType.SpecialRes, EResItemState.Lock);
                }
            }
            mSpecialResGrid.repositionNow = true;

            // Build data goes to plots by position, the first entry to the first plot, so the list
            // must hold no more entries than there are plots.
            var buildList = Singleton<RoleResBuildData>.Instance.GetComBuildDataList();
            int index = 0;
            foreach (BuildData data in buildList)
            {
                var item = mBaseResItemList[index++];
                item.SetBuildData(data);
            }
            var specialBuildList = Singleton<RoleResBuildData>.Instance.GetSpeBuildDataList();
            int item2Idx = 0;
            foreach (BuildData data in specialBuildList)
            {
                var item = mSpecialResItemList[item2Idx++];
                item.SetBuildData(data);
            }
            // Only the base grid is sorted; special plots keep their creation order.
            SortBaseResItem();
        }

        /// <summary>
        /// Instantiates one plot under the grid of the given kind. It runs the item lifecycle in
        /// the order CheckWidgets, Init, BindingEvent, Reset, then FillData with the kind and
        /// state, and then adds the plot to the matching list.
        /// </summary>
        private void AddItem(ECreateResType createResType, EResItemState itemState)
        {
            var uiItemPrefabInfo = Singleton<ConfigManager>.Instance.UIItemPrefabConfig.GetInfo();
            GameObject obj;
            if (createResType == ECreateResType.BaseRes)
            {
                obj = NGUITools.AddChild(mBaseResGrid.gameObject, ResourcesManager.LoadPrefab(uiItemPrefabInfo.ResItem));
            }
            else
            {
                obj = NGUITools.AddChild(mSpecialResGrid.gameObject, ResourcesManager.LoadPrefab(uiItemPrefabInfo.ResItem));
            }
            var item = obj.GetComponent<UIResItem>();
            item.CheckWidgets();
            item.Init();
            item.BindingEvent();
            item.Reset();
            item.FillData(createResType, itemState);
            if (createResType == ECreateResType.BaseRes)
            {
                mBaseResItemList.Add(item);
            }
            else
            {
                mSpecialResItemList.Add(item);
            }
            Global.DeleteNormalGuidePanelComponent(item.NewbieHighlightItem);
        }

        /// <summary>
        /// Orders base plots by naming them from 000: Order plots first by ascending level, then
        /// Upgrade plots, then Idle plots. E.g. Order plots at levels 5 and 2, one Upgrade and two
        /// Idle become level 2 "000", level 5 "001", the Upgrade "002", and the Idle ones "003" and
        /// "004". Any other state is logged as an error and that plot keeps its name.
        /// </summary>
        private void SortBaseResItem()
        {
            var idleItemList = new List<UIResItem>();
            var upgradeItemList = new List<UIResItem>();
            var orderItemList = new List<UIResItem>();
            foreach (UIResItem item in mBaseResItemList)
            {
                switch (item.ItemState)
                {
                    case (uint)EResItemState.Idle:
                        idleItemList.Add(item);
                        break;
                    case (uint)EResItemState.Upgrade:
                        upgradeItemList.Add(item);
                        break;
                    case (uint)EResItemState.Order:
                        orderItemList.Add(item);
                        break;
                    default:
                        Output.Error(string.Format("UIResBuildArea.SortBaseResItem(), item.ItemState={0} is error",
                            item.ItemState));
                        break;
                }
            }
            // List.Sort is not stable, so Order plots of equal level may swap their relative
            // order.
            orderItemList.Sort((UIResItem x, UIResItem y) => x.Lvl.CompareTo(y.Lvl));
            int index = 0;
            foreach (var cItem in orderItemList)
            {
                // Padding to three digits keeps name order equal to number order, e.g. "009" comes
                // before "010".
                cItem.name = (index++).ToString("d3");
            }
            foreach (var cItem in upgradeItemList)
            {
                cItem.name = (index++).ToString("d3");
            }
            foreach (var cItem in idleItemList)
            {
                cItem.name = (index++).ToString("d3");
            }
            mBaseResGrid.repositionNow = true;
        }

        /// <summary>
        /// Unlocks plots after the role's unlocked counts rise: each Lock plot below the new count
        /// becomes Idle, e.g. ComBuildCount going from 4 to 5 turns plot 4 Idle. Plots already in
        /// another state are left alone, and each loop stops at the count.
        /// </summary>
        public void SetOpenLand()
        {
            var baseConfigInfo = Singleton<ConfigManager>.Instance.ResBuildingSumConfig.GetInfo((uint)EResType.Comm);
            var baseMaxCount = baseConfigInfo.MaxCount;
            var spcConfigInfo = Singleton<ConfigManager>.Instance.ResBuildingSumConfig.GetInfo((uint)EResType.Special);
            var spcMaxCount = spcConfigInfo.MaxCount;
            for (int i = 0; i < baseMaxCount; ++i)
            {
                if (i >= Singleton<RoleResBuildData>.Instance.ComBuildCount)
                {
                    break;
                }
                UIResItem uiResItem = mBaseResItemList[i];
                if (uiResItem.ItemState == (uint)EResItemState.Lock)
                {
                    uiResItem.SetItemState(EResItemState.Idle);
                }
            }
            SortBaseResItem();
            for (int i = 0; i < spcMaxCount; ++i)
            {
                if (i >= Singleton<RoleResBuildData>.Instance.SpeBuildCount)
                {
                    break;
                }
                UIResItem uiRes = mSpecialResItemList[i];
                if (uiRes.ItemState == (uint)EResItemState.Lock)
                {
                    uiRes.SetItemState(EResItemState.Idle);
                }
            }
        }

        /// <summary>
        /// The idle plot last tapped on this screen (UIResItem), the one a build then starts on.
        /// </summary>
        public UIResItem TappedItem
        {
            set { mTappedItem = value; }
        }

        /// <summary>
        /// While a build request is out, the plot it was started on is in the Upgrade state: the
        /// idle plot tapped on this screen, or the first idle plot of the building's kind when a
        /// plot of the base's resource area was tapped. A plot left so by a refused request is
        /// idle again.
        /// </summary>
        public void CreateStart(uint buildingId)
        {
            var resType = Singleton<RoleResBuildData>.Instance.GetResBuildType(buildingId);
            var itemList = resType != (uint)EResType.Special ? mBaseResItemList : mSpecialResItemList;
            UIResItem plot = null;
            // Checked before ResetUpgradePlots, so a tapped plot that was in Upgrade is not taken.
            // A null tap fails Contains and so skips the state check.
            if (itemList.Contains(mTappedItem) && mTappedItem.ItemState == (uint)EResItemState.Idle)
                plot = mTappedItem;
            ResetUpgradePlots(itemList);
            // The fallback search runs after the reset, so a plot just freed from Upgrade can be
            // picked again.
            if (plot == null)
                plot = itemList.Find(item => item.ItemState == (uint)EResItemState.Idle);
            mTappedItem = null;
            if (plot != null)
                plot.SetItemState(EResItemState.Upgrade);
        }

        /// <summary>
        /// A refused build request leaves the plot it was started on idle again.
        /// </summary>
        public void CreateRefused()
        {
            // Both lists are reset, since this method gets no building to tell the kind by.
            ResetUpgradePlots(mBaseResItemList);
            ResetUpgradePlots(mSpecialResItemList);
        }

        private void ResetUpgradePlots(List<UIResItem> itemList)
        {
            foreach (UIResItem item in itemList)
            {
                if (item.ItemState == (uint)EResItemState.Upgrade)
                    item.SetItemState(EResItemState.Idle);
            }
        }

        /// <summary>
        /// Hides the wait popup and returns to the main screen. It then gives the build data to the
        /// first Upgrade plot of the building's kind, which is the one CreateStart marked. Base
        /// plots are resorted afterwards; if no plot of that kind is in Upgrade, an error is
        /// logged.
        /// </summary>
        public void CreateBack(BuildData buildData)
        {
            Singleton<PopupManager>.Instance.HidePopup(PopupType.Wait);
            Singleton<UIManager>.Instance.ShowUI(UIType.Main);
            var resType = Singleton<RoleResBuildData>.Instance.GetResBuildType(buildData.Id);
            if (resType != (uint)EResType.Special)
            {
                foreach (UIResItem item in mBaseResItemList)
                {
                    if (item.ItemState == (uint)EResItemState.Upgrade)
                    {
                        item.SetBuildData(buildData);
                        SortBaseResItem();
                        return;
                    }
                }
            }
            else
            {
                foreach (UIResItem item in mSpecialResItemList)
                {
                    if (item.ItemState == (uint)EResItemState.Upgrade)
                    {
                        item.SetBuildData(buildData);
                        return;
                    }
                }
            }
            Output.Error("UIResBuildArea.CreateBack(), can't find idle item");
        }

        /// <summary>
        /// Finds the plot whose ID and index match and gives it the data, searching base plots
        /// first and resorting them on a base match. oldID lets a caller match by an ID other than
        /// the new data's: e.g. oldID 1001 with data of ID 1002 at ResIndex 3 updates the plot with
        /// ID 1001 and index 3. An oldID of 0 means the data's own ID is used.
        /// </summary>
        private void SetItemData(BuildData buildData, uint oldID = 0)
        {
            if (oldID == 0)
            {
                oldID = buildData.Id;
            }
            foreach (UIResItem item in mBaseResItemList)
            {
                if (oldID == item.ID && buildData.ResIndex == item.Index)
                {
                    item.SetBuildData(buildData);
                    SortBaseResItem();
                    return;
                }
            }
            foreach (UIResItem item in mSpecialResItemList)
            {
                if (oldID == item.ID && buildData.ResIndex == item.Index)
                {
                    item.SetBuildData(buildData);
                    return;
                }
            }
            Output.Error(string.Format("UIResBuildArea.SetItemData(), oldID={0} or buildData.Index={1} is error",
                oldID, buildData.ResIndex));
        }

        /// <summary>
        /// Matches the plot by the data's own ID and index.
        /// </summary>
        public void UpgradeBack(BuildData buildData)
        {
            SetItemData(buildData);
        }

        public void CancelUpgradeBack(BuildData buildData)
        {
            SetItemData(buildData);
        }

        /// <summary>
        /// Matches by the ID the plot had before the upgrade, which is passed as oldID.
        /// </summary>
        public void UpgradeSuccess(uint oldID, BuildData buildData)
        {
            SetItemData(buildData, oldID);
        }

        /// <summary>
        /// Only base plots are searched, and by index alone. The first match is made Idle and the
        /// base grid is resorted; no match logs an error.
        /// </summary>
        public void RemoveSuccess(uint resIndex)
        {
            foreach (UIResItem item in mBaseResItemList)
            {
                if (resIndex == item.Index)
                {
                    item.SetItemState(EResItemState.Idle);
                    SortBaseResItem();
                    return;
                }
            }
            Output.Error(string.Format("UIResBuildArea.RemoveBack(), resIndex={0} is error", resIndex));
        }

        /// <summary>
        /// An out-of-range index returns null after logging an error, so callers must check for
        /// null.
        /// </summary>
        public UIResItem GetBaseResItem(int index)
        {
            if (index < 0 || index >= mBaseResItemList.Count)
            {
                Output.Error(string.Format("UIResBuildArea.GetBaseResItem(), index={0} is error", index));
                return null;
            }
            return mBaseResItemList[index];
        }

        public List<UIResItem> GetBaseResItemList()
        {
            // Returns the list itself, not a copy, so changes made through it change this screen's
            // plots.
            return mBaseResItemList;
        }
    }
}
