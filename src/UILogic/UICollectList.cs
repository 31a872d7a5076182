/*
 * Shows collected map entries in four grids: one grid holds every entry, and three more hold
 * entries whose Type has bit 1, 2 or 4 set. Each grid has a matching list of row items that pools
 * its rows. Hidden rows are reused before new prefabs are created, while deleted rows are
 * destroyed and dropped from the list. Entries are matched by their CoordX/CoordY pair, which acts
 * as the key for delete and change. FillData rebuilds everything from RoleCollectData, and
 * AddCollect, DeleteCollect and ChangeCollect apply single updates to the grids.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Data;
using Common;
using Config;
using Message;

namespace UILogic
{
    public class UICollectList : UIBase
    {
        public UIGrid m_allGrid;
        public UIGrid m_resGrid;
        public UIGrid m_enemyGrid;
        public UIGrid m_friendGrid;
        public UIButton m_closeButton;

        /// <summary>
        /// Each list runs parallel to the grid of the same name and can hold both visible rows and
        /// hidden pooled rows waiting for reuse.
        /// </summary>
        List<UICollectItem> m_allGridItemList = new List<UICollectItem>();
        List<UICollectItem> m_resGridItemList = new List<UICollectItem>();
        List<UICollectItem> m_enemyGridItemList = new List<UICollectItem>();
        List<UICollectItem> m_friendGridItemList = new List<UICollectItem>();

        public override void CheckWidgets()
        {
        }

        public override void Init()
        {
        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(m_closeButton.gameObject).onClick = OnClickClose;
        }

        public override void Reset()
        {
        }

        public override void RegisterEvent()
        {
        }

        /// <summary>
        /// Rows are only hidden here, not destroyed, so the next AddItem calls can refill them
        /// instead of instantiating new prefabs.
        /// </summary>
        private void ResetList()
        {
            int count = m_allGridItemList.Count;
            for (int i = 0; i < count; i++)
            {
                UICollectItem item = m_allGridItemList[i];
                BitUnity.SetActiveSelf(item.gameObject, false);
            }

            count = m_resGridItemList.Count;
            for (int i = 0; i < count; i++)
            {
                UICollectItem item = m_resGridItemList[i];
                BitUnity.SetActiveSelf(item.gameObject, false);
            }

            count = m_enemyGridItemList.Count;
            for (int i = 0; i < count; i++)
            {
                UICollectItem item = m_enemyGridItemList[i];
                BitUnity.SetActiveSelf(item.gameObject, false);
            }

            count = m_friendGridItemList.Count;
            for (int i = 0; i < count; i++)
            {
                UICollectItem item = m_friendGridItemList[i];
                BitUnity.SetActiveSelf(item.gameObject, false);
            }
        }

        /// <summary>
        /// Hides every row first and then re-adds each stored entry, so rows left over from an
        /// earlier fill end up reused or stay hidden.
        /// </summary>
        public void FillData()
        {
            ResetList();
            Dictionary<uint, CollectData> collect = Singleton<RoleCollectData>.Instance.GetCollectDataDict();
            foreach (CollectData collectData in collect.Values)
            {
                AddCollect(collectData);
            }
        }

        /// <summary>
        /// Type is a bit set. For example, Type 5 (1|4) lands in the res and friend grids plus the
        /// all grid, while Type 0 lands only in the all grid.
        /// </summary>
        public void AddCollect(CollectData collectData)
        {
            // res
            if ((collectData.Type & 1) == 1)
            {
                AddItem(m_resGrid, m_resGridItemList, collectData);
            }

            // enemy
            if ((collectData.Type & 2) == 2)
            {
                AddItem(m_enemyGrid, m_enemyGridItemList, collectData);
            }

            // friend
            if ((collectData.Type & 4) == 4)
            {
                AddItem(m_friendGrid, m_friendGridItemList, collectData);
            }

            // all
            AddItem(m_allGrid, m_allGridItemList, collectData);
        }

        /// <summary>
        /// Tries all four lists, because the coordinate may sit in any subset of them. A list
        /// without a match is left untouched.
        /// </summary>
        public void DeleteCollect(uint coordX, uint coordY)
        {
            // all
            DeleteItem(m_allGrid, m_allGridItemList, coordX, coordY);
            // res
            DeleteItem(m_resGrid, m_resGridItemList, coordX, coordY);
            // enemy
            DeleteItem(m_enemyGrid, m_enemyGridItemList, coordX, coordY);
            // friend
            DeleteItem(m_friendGrid, m_friendGridItemList, coordX, coordY);
        }

        /// <summary>
        /// Each category list is brought in line with the entry's current bits: a row is added,
        /// refreshed or removed as needed. The all list is only refreshed in place and is never
        /// added to here.
        /// </summary>
        public void ChangeCollect(CollectData collectData)
        {
            CollectData collectTemp = new CollectData();
            collectTemp = collectData;

            // res
            ListChange(1, collectTemp, m_resGrid, m_resGridItemList);

            // enemy
            ListChange(2, collectTemp, m_enemyGrid, m_enemyGridItemList);

            // friend
            ListChange(4, collectTemp, m_friendGrid, m_friendGridItemList);

            // all
            UICollectItem item = GetItem(m_allGridItemList, collectTemp.CoordX, collectTemp.CoordY);
            if (item != null)
            {
                item.FillData(collectTemp);
            }
        }

        /// <summary>
        /// Reuses the first hidden row if there is one. Otherwise it instantiates the configured
        /// prefab under the grid and runs the same CheckWidgets, Init, BindingEvent, Reset sequence
        /// as other UI items before filling it.
        /// </summary>
        private void AddItem(UIGrid grid,List<UICollectItem> itemList, CollectData collectData)
        {
            int count = itemList.Count;
            for (int i = 0; i < count; i++)
            {
                UICollectItem item = itemList[i];
                if (BitUnity.GetActiveSelf(item.gameObject) == false)
                {
                    item.FillData(collectData);
                    // Asks the grid to lay its children out again, so the reactivated row takes
                    // its proper slot.
                    grid.repositionNow = true;
                    BitUnity.SetActiveSelf(item.gameObject, true);

                    return;
                }
            }

            UIItemPrefabInfo info = Singleton<ConfigManager>.Instance.UIItemPrefabConfig.GetInfo();
            GameObject go = NGUITools.AddChild(grid.gameObject, ResourcesManager.LoadPrefab(info.CollectItem));
            UICollectItem collect = go.GetComponent<UICollectItem>();
            collect.CheckWidgets();
            collect.Init();
            collect.BindingEvent();
            collect.Reset();
            collect.FillData(collectData);

            grid.repositionNow = true;
            itemList.Add(collect);
        }

        /// <summary>
        /// Removes only the first row with matching coordinates. It destroys that row's GameObject,
        /// so this list can only shrink through this method.
        /// </summary>
        private void DeleteItem(UIGrid grid, List<UICollectItem> itemList, uint coordX, uint coordY)
        {
            foreach (UICollectItem collect in itemList)
            {
                if (collect.CollectData.CoordX == coordX && collect.CollectData.CoordY == coordY)
                {
                    GameObject.Destroy(collect.gameObject);
                    // The return right after Remove is required, because continuing a foreach over
                    // a list that was just changed would throw InvalidOperationException.
                    itemList.Remove(collect);
                    grid.repositionNow = true;

                    return;
                }
            }
        }

        /// <summary>
        /// listType is one bit. With Type 3, a listType of 2 matches and the row is added or
        /// refreshed, while a listType of 4 does not match and any row at that coordinate is
        /// deleted.
        /// </summary>
        private void ListChange(uint listType, CollectData collectData, UIGrid grid , List<UICollectItem> itemList)
        {
            if ((collectData.Type & listType) == listType)
            {
                UICollectItem item = GetItem(itemList, collectData.CoordX, collectData.CoordY);
                if (item == null)
                {
                    AddItem(grid, itemList, collectData);
                }
                else
                {
                    item.FillData(collectData);
                }
            }
            else
            {
                DeleteItem(grid, itemList, collectData.CoordX, collectData.CoordY);
            }
        }

        /// <summary>
        /// Linear search by coordinate pair that returns the first row found, whether that row is
        /// active or hidden, or null when nothing matches.
        /// </summary>
        private UICollectItem GetItem(List<UICollectItem> itemList, uint coordX, uint coordY)
        {
            foreach (UICollectItem item in itemList)
            {
                if (item.CollectData.CoordX == coordX && item.CollectData.CoordY == coordY)
                {
                    return item;
                }
            }

            return null;
        }

        /// <summary>
        /// Closing the panel switches back to the main UI.
        /// </summary>
        private void OnClickClose(GameObject go)
        {
            Singleton<UIManager>.Instance.ShowUI(UIType.Main);
        }
    }
}
