/*
 * Manages the activity panel's tabbed lists, where each tab index pairs a toggle with an
 * ActivityItemGrid and a count label. Start pre-creates pooled item widgets in every grid.
 * AddActivityItem reuses the visible item with the same activity ID or a hidden one, grows the
 * pool when neither exists, then fills the item. Items are named from their new flag and config
 * sort index. RefreshIconEffect counts visible new items per tab, updates the badges and renames
 * and repositions all lists.
 */
using UnityEngine;
using System.Collections.Generic;
using Common;
using Config;
using Logic;

namespace UILogic
{
    public class ActivityScript : MonoBehaviour
    {
        /// <summary>
        /// Number of item widgets each grid creates up front; GetIdleActivityItem adds further ones
        /// one at a time.
        /// </summary>
        private const int cPreCreateActivityItemCount = 20;

        public TabScript                    Tabs;
        public UILabel[]                    CountTipsLabelArray;
        public ActivityItemGrid[]           GridScriptArray;

        /// <summary>
        /// Makes Start run once; GetIdleActivityItem calls Start itself when items are requested
        /// before Unity has started this component.
        /// </summary>
        private bool mAlreadyStart = false;

        private void Start()
        {
            if (mAlreadyStart == true)
            {
                return;
            }
            mAlreadyStart = true;
            CheckMembers();
            Init();
            BindingEvent();
        }

        private void CheckMembers()
        {
            for (int i = 0; i < CountTipsLabelArray.Length; ++i)
            {
            }
            for (int i = 0; i < GridScriptArray.Length; ++i)
            {
            }
        }

        private void Init()
        {
            UIItemPrefabInfo info = Singleton<ConfigManager>.Instance.UIItemPrefabConfig.GetInfo();
            for (int i = 0; i < GridScriptArray.Length; ++i)
            {
                ActivityItemGrid gridScript = GridScriptArray[i];
                gridScript.InitItemPrefabPath(info.ActivityItem);
                gridScript.CreateItem(cPreCreateActivityItemCount);
                gridScript.HideAllItem();
            }
        }

        private void BindingEvent()
        {
            for (int i = 0; i < Tabs.ToggleArray.Length; ++i)
            {
                UIToggleEx tabToggle = Tabs.ToggleArray[i];
                UIEventListener.Get(tabToggle.gameObject).onClick = OnClickTab;
            }
        }

        private void OnClickTab(GameObject go)
        {
            for (int i = 0; i < Tabs.ToggleArray.Length; ++i)
            {
                UIToggleEx tabToggle = Tabs.ToggleArray[i];
                // Toggles and grids share an index, so the clicked toggle's position selects the
                // grid to scroll to the top.
                if (go == tabToggle.gameObject)
                {
                    GridScriptArray[i].ScrollToEdge(EListEdge.Top, 0.01f);
                    break;
                }
            }
        }

        public void SetSelectTab(EActivityTab tab)
        {
            Tabs.SetTabSelectedState((int)tab);
        }

        private ActivityItemGrid GetGridScript(uint activityID)
        {
            Dictionary<uint, ActivityInfo> infoDict = Singleton<ConfigManager>.Instance.ActivityConfig.GetInfoDict();
            foreach (ActivityInfo info in infoDict.Values)
            {
                if (activityID == info.ActivityID)
                {
                    // The config's tabType is 1-based: tabType 1 selects GridScriptArray[0]. The
                    // lookup is a linear scan over every activity config, and the method returns
                    // null when no entry has this ID.
                    return GridScriptArray[info.tabType - 1];
                }
            }
            return null;
        }

        private void RepositionList()
        {
            for (int i = 0; i < GridScriptArray.Length; ++i)
            {
                GridScriptArray[i].RepositionList();
            }
        }

        private string GetItemName(bool isNewActivity, int sortIndex)
        {
            if (isNewActivity == true)
            {
                // As strings, every "c" name precedes every "d" name, and padding to 10 digits
                // keeps numeric order, e.g. new with sort 7 gives c0000000007 and old with sort 12
                // gives d0000000012.
                return string.Format("c{0:D10}", sortIndex);
            }
            else
            {
                return string.Format("d{0:D10}", sortIndex);
            }
        }

        /// <summary>
        /// Tries, in order: the visible item already showing this activity, a hidden item in that
        /// activity's grid, and otherwise a newly created one.
        /// </summary>
        private UIActivityItem GetIdleActivityItem(uint activityID)
        {
            UIActivityItem item = GetActivityItem(activityID);
            if (item != null)
            {
                return item;
            }

            ActivityItemGrid gridScript = GetGridScript(activityID);
            UIActivityItem idleItem = gridScript.GetHideItem();
            if (idleItem != null)
            {
                return idleItem;
            }

            // If Start has not run yet, running it now creates and hides the initial items before
            // the grid is expanded.
            if (mAlreadyStart == false)
            {
                Start();
            }
            List<UIActivityItem> itemList = gridScript.ItemList;
            // Asks for one more item than the list holds and returns the last list entry as the
            // new item.
            gridScript.ExpandCreateItem(itemList.Count + 1);
            return itemList[itemList.Count - 1];
        }

        public UIActivityItem AddActivityItem(uint activityID, uint configID)
        {
            UIActivityItem item = GetIdleActivityItem(activityID);
            item.FillData(activityID, configID);
            ActivityInfo info = Singleton<ConfigManager>.Instance.ActivityConfig.GetInfo(configID);
            // The name is built after FillData, so it reflects the item's freshly filled new flag.
            item.gameObject.name = GetItemName(item.IsHasNew, info.SortIndex);
            RepositionList();
            return item;
        }

        public UIActivityItem GetActivityItem(uint activityID)
        {
            ActivityItemGrid gridScript = GetGridScript(activityID);
            for (int i = 0; i < gridScript.ItemList.Count; ++i)
            {
                UIActivityItem item = gridScript.ItemList[i];
                // Hidden items are pooled leftovers, so only active ones count as matches.
                if (item.gameObject.activeSelf == true && activityID == item.ActivityID)
                {
                    return item;
                }
            }
            return null;
        }

        public void RemoveActivityItem(uint activityID)
        {
            ActivityItemGrid gridScript = GetGridScript(activityID);
            for (int i = 0; i < gridScript.ItemList.Count; ++i)
            {
                UIActivityItem item = gridScript.ItemList[i];
                if (item.gameObject.activeSelf == true && activityID == item.ActivityID)
                {
                    // Only the first visible match is reset, after which its grid is repositioned.
                    item.Reset();
                    gridScript.RepositionList();
                    break;
                }
            }
        }

        public void SetActivityEffect(uint activityID, bool isNew)
        {
            UIActivityItem item = GetActivityItem(activityID);
            if (item != null)
            {
                item.SetEffectVisible(isNew);
                // The main UI's activity icon effect is switched on whenever a shown item exists,
                // even when isNew is false; RefreshIconEffect then recounts the badges.
                Singleton<UIManager>.Instance.MainUI.FuncIconScript.SetActivityEffectVisible(true);
            }
            RefreshIconEffect();
        }

        private void SetCountTips(UILabel countTipsLabel, int tipsCount)
        {
            // Zero or negative counts hide the badge instead of showing a number.
            if (tipsCount > 0)
            {
                countTipsLabel.gameObject.SetActive(true);
                countTipsLabel.text = tipsCount.ToString();
            }
            else
            {
                countTipsLabel.gameObject.SetActive(false);
            }
        }

        public int RefreshIconEffect()
        {
            int totalCountTips = 0;
            int activityCountTips = 0;
            // Expects CountTipsLabelArray to have at least as many entries as GridScriptArray,
            // matched index for index.
            for (int i = 0; i < GridScriptArray.Length; ++i)
            {
                ActivityItemGrid gridScript = GridScriptArray[i];
                UILabel countTipsLabel = CountTipsLabelArray[i];
                for (int j = 0; j < gridScript.ItemList.Count; ++j)
                {
                    UIActivityItem item = gridScript.ItemList[j];
                    if (item.gameObject.activeSelf == true && item.IsHasNew == true)
                    {
                        ++totalCountTips;
                        ++activityCountTips;
                    }
                }
                SetCountTips(countTipsLabel, activityCountTips);
                // The per-tab counter restarts for the next grid while the total keeps growing;
                // e.g. 2 new items in tab 0 and 1 in tab 1 give badges 2 and 1 and a return value
                // of 3.
                activityCountTips = 0;
            }
            // Renaming here keeps the "c"/"d" prefixes in step with any changed new flags.
            SortActivityItem();
            return totalCountTips;
        }

        public void SortActivityItem()
        {
            for (int i = 0; i < GridScriptArray.Length; ++i)
            {
                ActivityItemGrid gridScript = GridScriptArray[i];
                for (int j = 0; j < gridScript.ItemList.Count; ++j)
                {
                    UIActivityItem item = gridScript.ItemList[j];
                    if (item.gameObject.activeSelf == true && item != null)
                    {
                        ActivityInfo info = Singleton<ConfigManager>.Instance.ActivityConfig.GetInfo(item.ConfigID);
                        item.gameObject.name = GetItemName(item.IsHasNew, info.SortIndex);
                    }
                }
            }
            RepositionList();
        }

        public void ScrollToTop(float delay = 0)
        {
            for (int i = 0; i < GridScriptArray.Length; ++i)
            {
                ActivityItemGrid gridScript = GridScriptArray[i];
                gridScript.ScrollToEdge(EListEdge.Top, delay);
            }
        }
    }
}
