/*
 * Goods panel with two top tabs, bag and mall, each holding four sub-tab grids that match category
 * values 1 to 4. The mall grids are built once in Init from the mall goods config. The bag grids
 * are filled from RoleItemData by FillBagData and then kept in step by AddBagData, ModifyBagData
 * and RemoveBagData, which reuse hidden cells before creating new ones. Items added outside a bulk
 * fill are remembered as new and counted as red-dot tips per category. Key 0 of that count holds
 * the total, which is pushed to the main UI, and opening a bag sub-tab clears its count. Server
 * replies for used items and bought goods close the wait popup and show result messages.
 */
using UnityEngine;
using Common;
using Data;
using Config;
using Logic;
using System.Collections.Generic;
using LuaScript;

namespace UILogic
{
    public class UIGoods : UIBase
    {
        public UIButton mCloseButton;

        public UIToggleEx mBagToggle;
        public UIToggleEx mMallToggle;

        public UISprite mBagContentSprite;
        public UISprite mMallContentSprite;

        public BagItemGrid mBagResGridScript;
        public BagItemGrid mBagBattleGridScript;
        public BagItemGrid mBagBoxGridScript;
        public BagItemGrid mBagOtherGridScript;

        public UIToggleEx mBagResToggle;
        public UIToggleEx mBagBattleToggle;
        public UIToggleEx mBagBoxToggle;
        public UIToggleEx mBagOtherToggle;

        public UISprite mBagResContentSprite;
        public UISprite mBagBattleContentSprite;
        public UISprite mBagBoxContentSprite;
        public UISprite mBagOtherContentSprite;

        public UIGrid mMallResGrid;
        public UIGrid mMallBattleGrid;
        public UIGrid mMallBoxGrid;
        public UIGrid mMallOtherGrid;

        public UIToggleEx mMallResToggle;
        public UIToggleEx mMallBattleToggle;
        public UIToggleEx mMallBoxToggle;
        public UIToggleEx mMallOtherToggle;

        public UISprite mMallResContentSprite;
        public UISprite mMallBattleContentSprite;
        public UISprite mMallBoxContentSprite;
        public UISprite mMallOtherContentSprite;

        /// <summary>
        /// True only while FillBagData runs; AddBagData checks it so that items loaded in bulk are
        /// neither marked new nor counted as tips.
        /// </summary>
        private bool mIsFillBagData;

        /// <summary>
        /// Indexed by the same keys as mBagTipsCountDic: index 0 shows the total and 1 to 4 show
        /// each category, so the array needs at least five labels.
        /// </summary>
        public UILabel[] mBagTipsCountLabelArray;

        /// <summary>
        /// Ids marked as new, each mapped to the count the item had when it was marked;
        /// ModifyBagData compares later counts against this value.
        /// </summary>
        private Dictionary<uint, uint> mNewBagGoodsIdDic = new Dictionary<uint, uint>();
        /// <summary>
        /// Tip counts for category keys 1 to 4 plus the total at key 0, seeded in Init;
        /// SetBagTipsCount rejects any other key with an error log.
        /// </summary>
        private Dictionary<int, int> mBagTipsCountDic = new Dictionary<int, int>();

        /// <summary>
        /// Mall items created by AddMallItem, one list per mall grid.
        /// </summary>
        private List<UIMallItem> mMallResItemList = new List<UIMallItem>();
        private List<UIMallItem> mMallBattleItemList = new List<UIMallItem>();
        private List<UIMallItem> mMallBoxItemList = new List<UIMallItem>();
        private List<UIMallItem> mMallOtherItemList = new List<UIMallItem>();

        public bool IsFillBagData
        {
            get { return mIsFillBagData; }
        }

        public override void CheckWidgets()
        {
            foreach (UILabel item in mBagTipsCountLabelArray)
            {

            }
        }

        public override void Init()
        {
            // The mall grids are built here and nowhere else, so they hold the config as it was
            // when Init ran.
            FillMallData();

           
            foreach (UILabel item in mBagTipsCountLabelArray)
            {
                BitUnity.SetActiveSelf(item.gameObject, false);
            }
            // Key 0 is the total and keys 1 to 4 match item filterType values; Dictionary.Add
            // throws on an existing key, so Init can run only once per instance.
            mBagTipsCountDic.Add(0, 0);
            mBagTipsCountDic.Add(1, 0);
            mBagTipsCountDic.Add(2, 0);
            mBagTipsCountDic.Add(3, 0);
            mBagTipsCountDic.Add(4, 0);
        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(mCloseButton.gameObject).onClick = OnClickClose;

            UIEventListenerEx.Get(mBagResToggle.gameObject).onClick = OnClickBagRes;
            UIEventListenerEx.Get(mBagBattleToggle.gameObject).onClick = OnClickBagBattle;
            UIEventListenerEx.Get(mBagBoxToggle.gameObject).onClick = OnClickBagBox;
            UIEventListenerEx.Get(mBagOtherToggle.gameObject).onClick = OnClickBagOther;
        }

        public override void Reset()
        {
            
        }

        public override void RegisterEvent()
        {

        }

        private void OnClickClose(GameObject go)
        {
            UIManager.Instance.ShowUI(UIType.Main);
        }

        private void OnClickBagRes(GameObject go)
        {
            // A change of 0 resets this category's tips to zero rather than adding, then the grid
            // scrolls back to its top edge; the three handlers below do the same for keys 2, 3 and
            // 4.
            SetBagTipsCount(1, 0);

            mBagResGridScript.ScrollToEdge(EListEdge.Top, 0.05f);
        }

        private void OnClickBagBattle(GameObject go)
        {
            SetBagTipsCount(2, 0);

            mBagBattleGridScript.ScrollToEdge(EListEdge.Top, 0.05f);
        }

        private void OnClickBagBox(GameObject go)
        {
            SetBagTipsCount(3, 0);

            mBagBoxGridScript.ScrollToEdge(EListEdge.Top, 0.05f);
        }

        private void OnClickBagOther(GameObject go)
        {
            SetBagTipsCount(4, 0);

            mBagOtherGridScript.ScrollToEdge(EListEdge.Top, 0.05f);
        }

        /// <summary>
        /// 显示商店tab
        /// </summary>
        public void ShowTab(EGoodsTab tab, EGoodsSubTab subTab = EGoodsSubTab.Res)
        {
            // Shows the Goods panel through UIManager first, then sets the tab states.
            UIManager.Instance.ShowUI(UIType.Goods);

            bool isBag = (tab == EGoodsTab.Bag);
            SetTabSelectedState(isBag);

            if (isBag)
            {
                SelectBagSubTab(subTab);
            }
            else
            {
                SelectMallSubTab(subTab);
            }


            // Runs for the mall tab too, using the sub-tab's numeric value as the tip key; a value
            // that is not one of the keys seeded in Init only logs an error.
            SetBagTipsCount((int)subTab, 0);

        }

        private void SetTabSelectedState(bool isBag)
        {
            mBagToggle.value = isBag;
            mMallToggle.value = !isBag;

            // 背包显示的时候，不显示商城内容，反之亦然
            mBagContentSprite.gameObject.SetActive(isBag);
            mMallContentSprite.gameObject.SetActive(!isBag);
        }

        private void SelectBagSubTab(EGoodsSubTab subTab)
        {
            // A value outside the four cases leaves every toggle and content sprite unchanged.
            switch (subTab)
            {
                case EGoodsSubTab.Res:
                    SetBagTabSelectedState(true, false, false, false);
                    break;
                case EGoodsSubTab.Battle:
                    SetBagTabSelectedState(false, true, false, false);
                    break;
                case EGoodsSubTab.Box:
                    SetBagTabSelectedState(false, false, true, false);
                    break;
                case EGoodsSubTab.Other:
                    SetBagTabSelectedState(false, false, false, true);
                    break;

            }
        }

        private void SetBagTabSelectedState(bool res, bool battle, bool box, bool other)
        {
            // Callers pass exactly one true flag, and each toggle and its content sprite get the
            // same flag, so only the chosen category's content is active.
            mBagResToggle.value = res;
            mBagBattleToggle.value = battle;
            mBagBoxToggle.value = box;
            mBagOtherToggle.value = other;

            mBagResContentSprite.gameObject.SetActive(res);
            mBagBattleContentSprite.gameObject.SetActive(battle);
            mBagBoxContentSprite.gameObject.SetActive(box);
            mBagOtherContentSprite.gameObject.SetActive(other);
        }

        private void SelectMallSubTab(EGoodsSubTab subTab)
        {
            switch (subTab)
            {
                case EGoodsSubTab.Res:
                    SetMallTabSelectedState(true, false, false, false);
                    break;
                case EGoodsSubTab.Battle:
                    SetMallTabSelectedState(false, true, false, false);
                    break;
                case EGoodsSubTab.Box:
                    SetMallTabSelectedState(false, false, true, false);
                    break;
                case EGoodsSubTab.Other:
                    SetMallTabSelectedState(false, false, false, true);
                    break;

            }
        }

        private void SetMallTabSelectedState(bool res, bool battle, bool box, bool other)
        {
            mMallResToggle.value = res;
            mMallBattleToggle.value = battle;
            mMallBoxToggle.value = box;
            mMallOtherToggle.value = other;

            mMallResContentSprite.gameObject.SetActive(res);
            mMallBattleContentSprite.gameObject.SetActive(battle);
            mMallBoxContentSprite.gameObject.SetActive(box);
            mMallOtherContentSprite.gameObject.SetActive(other);
        }

        public void FillBagData()
        {
            // 设置开始添加标识
            mIsFillBagData = true;



            // Every item goes through AddBagData while the flag is up, so an initial load creates
            // no new-item tips.
            List<ItemData> itemList = RoleItemData.Instance.GetItemDataList();
            foreach (ItemData itemData in itemList)
            {
                AddBagData(itemData);
            }

            // 标识为false
            mIsFillBagData = false;
        }

        /// <summary>
        /// 当前物品是否不在背包中显示
        /// </summary>
        private bool NotInBagShow(uint id)
        {
            // Only an inBagShow value of 0 hides an item; any other value allows it.
            ItemInfo info = ConfigManager.Instance.ItemConfig.GetInfo(id);

            // 0不显示
            return info.inBagShow == 0;
        }

        public void AddBagData(ItemData itemData)
        {
            // Items pass only if their ItemType is 0 and their config allows bag display.
            ItemInfo itemInfo = ConfigManager.Instance.ItemConfig.GetInfo(itemData.ItemID);
            
            // 只显示类型为0的物品
            if (itemInfo.ItemType != 0)
            {
                return;
            }

            // 是否存储到背包中
            if (NotInBagShow(itemData.ItemID))
            {
                return;
            }


            // 尚未添加标记及没添加过的物品增加红色提示
            if (!mNewBagGoodsIdDic.ContainsKey(itemData.ItemID) && !mIsFillBagData)
            {
                // The count is stored so that ModifyBagData can tell when the item has been spent
                // down. The tip goes under its filterType key; for example, a new item with
                // filterType 2 raises key 2 by one, and the total at key 0 also rises by one.
                mNewBagGoodsIdDic.Add(itemData.ItemID, itemData.Count);

                SetBagTipsCount(itemInfo.filterType, 1);
            }


            // Routes the item to the grid for filterType 1 to 4; any other value is logged and the
            // item is not shown.
            switch (itemInfo.filterType)
            {
                case 1:
                    AddBagItem(itemData, mBagResGridScript);
                    break;
                case 2:
                    AddBagItem(itemData, mBagBattleGridScript);
                    break;
                case 3:
                    AddBagItem(itemData, mBagBoxGridScript);
                    break;
                case 4:
                    AddBagItem(itemData, mBagOtherGridScript);
                    break;
                default:
                    Output.Error(string.Format("UIGoods.AddBagData(), itemInfo.filterType={0} is error", itemInfo.filterType));
                    break;

            }
        }

        public void RemoveBagData(uint id)
        {
            // 是否存储到背包中
            if (NotInBagShow(id))
            {
                return;
            }

            // An id still marked as new loses its mark and one tip from its category before its
            // cell is removed.
            if (mNewBagGoodsIdDic.ContainsKey(id))
            {
                mNewBagGoodsIdDic.Remove(id);

                ItemInfo itemInfo = ConfigManager.Instance.ItemConfig.GetInfo(id);

                SetBagTipsCount(itemInfo.filterType, -1);

            }

            // Scans the visible cells: the matching cell is reset and the grid repositioned, while
            // the smallest SortIndex among the other visible cells is tracked.
            uint minIndex = uint.MaxValue;
            uint removeIndex = uint.MaxValue;
            BagItemGrid gridScript = GetBagGridScript(id);
            for (int i = 0; i < gridScript.ItemList.Count; i++)
            {
                UIBagItem item = gridScript.ItemList[i];

                if (BitUnity.GetActiveSelf(item.gameObject))
                {
                    if (id == item.ID)
                    {                        
                        removeIndex = item.SortIndex;

                        item.Reset();
                        gridScript.RepositionList();
                    }
                    else
                    {
                        if (item.SortIndex < minIndex)
                        {
                            minIndex = item.SortIndex;
                        }

                    }
                }
            }

            
            // Scrolls to the top when the removed cell sorted at or before every remaining visible
            // cell, or when no other visible cell exists, because minIndex then stays
            // uint.MaxValue. Removing SortIndex 2 with others at 3 and 5 scrolls; removing 4 does
            // not. If the id was not found while other cells are visible, removeIndex stays
            // uint.MaxValue, which exceeds minIndex, so the error branch runs.
            if (removeIndex <= minIndex)
            {
                // 设置位置                
                gridScript.ScrollToEdge(EListEdge.Top, 0.6f);

            }
            else if(removeIndex == uint.MaxValue)
            {
                Output.Error(string.Format("UIGoods.RemoveBagData(), id={0} is error", id));
            }
        }

        public void ModifyBagData(uint id, uint count)
        {
            // 是否存储到背包中
            if (NotInBagShow(id))
            {
                return;
            }

            // The new mark and its tip are dropped only when the count falls below the count
            // recorded when the item was marked. For example, an item marked at 5 and changed to 3
            // is cleared, but one changed to 7 stays marked.
            if (mNewBagGoodsIdDic.ContainsKey(id) && mNewBagGoodsIdDic[id] > count)
            {
                mNewBagGoodsIdDic.Remove(id);

                ItemInfo itemInfo = ConfigManager.Instance.ItemConfig.GetInfo(id);

                SetBagTipsCount(itemInfo.filterType, -1);
            }


            // A zero count is handled entirely as a removal.
            if (count == 0)
            {
                RemoveBagData(id);
                return;
            }

            // Updates the count in place on the first visible cell with this id; hidden cells are
            // skipped because AddBagItem reuses them.
            BagItemGrid gridScript = GetBagGridScript(id);
            for (int i = 0; i < gridScript.ItemList.Count; i++)
            {
                UIBagItem item = gridScript.ItemList[i];

                if (BitUnity.GetActiveSelf(item.gameObject))
                {
                    if (id == item.ID)
                    {
                        item.SetCount(count);

                        return;
                    }
                }
            }

            // 数量非0且没有在已激活着的格子里面查找到，则添加
            ItemData itemData = new ItemData();
            // AddBagData applies its type and display checks again and, outside a bulk fill, marks
            // this id as new.
            itemData.ItemID = id;
            itemData.Count = count;
            AddBagData(itemData);

        }

        private void AddBagItem(ItemData itemData, BagItemGrid gridScript)
        {
            // Reuses a hidden cell if the grid has one. Otherwise it sets the prefab path from
            // config, creates one cell and takes the last entry of ItemList as that cell.
            UIBagItem bagItem = gridScript.GetHideItem();
            if (bagItem == null)
            {
                UIItemPrefabInfo info = ConfigManager.Instance.UIItemPrefabConfig.GetInfo();
                gridScript.InitItemPrefabPath(info.BagItem);
                gridScript.CreateItem(1);
                bagItem = gridScript.ItemList[gridScript.ItemList.Count - 1];
            }

            ItemInfo itemInfo = ConfigManager.Instance.ItemConfig.GetInfo(itemData.ItemID);
            // Pads bagArrange to four digits so that text order of names matches numeric order: 12
            // becomes "0012" and sorts before "0100", while an unpadded "12" would sort after
            // "100".
            bagItem.name = itemInfo.bagArrange.ToString("d4");

            // 赋值
            bagItem.FillData(itemData);

            // 排列
            gridScript.RepositionList();
        }

        private BagItemGrid GetBagGridScript(uint id)
        {
            // Uses the same filterType-to-grid mapping as AddBagData; any other value logs an
            // error and the method returns null.
            int type = ConfigManager.Instance.ItemConfig.GetInfo(id).filterType;

            switch (type)
            {
                case 1:
                    return mBagResGridScript;
                case 2:
                    return mBagBattleGridScript;
                case 3:
                    return mBagBoxGridScript;
                case 4:
                    return mBagOtherGridScript;
                default:
                    Output.Error(string.Format("UIGoods.GetBagGridScript(), id={0} is error", id));
                    break;
            }

            return null;
        }

        private void FillMallData()
        {
            // Every mall goods entry in the config dictionary is offered to AddMallData, which
            // filters and routes it.
            Dictionary<uint, MallGoodsInfo> infoDict = ConfigManager.Instance.MallGoodsConfig.GetInfoDict();
            foreach (MallGoodsInfo goodsInfo in infoDict.Values)
            {
                AddMallData(goodsInfo);
            }

            // 需要重定位，否则点击的时候会有位置穿插
            mMallResGrid.repositionNow = true;
            mMallBattleGrid.repositionNow = true;
            mMallBoxGrid.repositionNow = true;
            mMallOtherGrid.repositionNow = true;
        }

        private void AddMallData(MallGoodsInfo goodsInfo)
        {
            // 购买位置限定为1与3的才会显示
            if (goodsInfo.SellLocation != 1u && goodsInfo.SellLocation != 3u)
            {
                // Goods with any other sell location are skipped here and never get an item.
                return;
            }

            // Type 1 to 4 selects the mall grid and its item list; other values are logged and
            // skipped.
            switch (goodsInfo.Type)
            {
                case 1:
                    AddMallItem(goodsInfo, mMallResGrid, mMallResItemList);
                    break;
                case 2:
                    AddMallItem(goodsInfo, mMallBattleGrid, mMallBattleItemList);
                    break;
                case 3:
                    AddMallItem(goodsInfo, mMallBoxGrid, mMallBoxItemList);
                    break;
                case 4:
                    AddMallItem(goodsInfo, mMallOtherGrid, mMallOtherItemList);
                    break;
                default:
                    Output.Error(string.Format("UIGoods.AddMallData(), goodsInfo.Type={0} is error", goodsInfo.Type));
                    break;

            }
        }


        private void AddMallItem(MallGoodsInfo goodsInfo, UIGrid grid, List<UIMallItem> list)
        {
            // Instantiates the mall item prefab as a child of the grid and names it by BagOrder
            // padded to four digits, as bag cells are. It then runs CheckWidgets, Init,
            // BindingEvent and Reset in that order before FillData.
            UIItemPrefabInfo info = ConfigManager.Instance.UIItemPrefabConfig.GetInfo();
            GameObject go = NGUITools.AddChild(grid.gameObject, ResourcesManager.LoadPrefab(info.MallItem)); 
            UIMallItem item = go.GetComponent<UIMallItem>();
            item.name = goodsInfo.BagOrder.ToString("d4");
            item.CheckWidgets();
            item.Init();
            item.BindingEvent();
            item.Reset();

            item.FillData(goodsInfo);

            list.Add(item);
        }

        /// <summary>
        /// 使用的物品操作服务器成功
        /// </summary>
        public void UseItemsSuccess(uint id)
        {
            // 关闭等待界面
            PopupManager.Instance.HidePopup(PopupType.Wait);

            // 是否弹出飘花缓冲
            ClientFormulaInfo info = ConfigManager.Instance.ClientFormulaConfig.GetInfo();
            // Using the configured base-move item shows a confirm popup instead of the fly tip,
            // and the early return also skips the red-bag check below.
            if (id == info.ChangeBasePosPropID)
            {
                SingleInfo singleInfo = ConfigManager.Instance.SingleConfig.GetInfo();
                // Adds one to each stored base coordinate before formatting, so a stored 0,0 is
                // shown as 1,1.
                uint coordX = RoleBaseData.Instance.BaseCoordX + 1;
                uint coordY = RoleBaseData.Instance.BaseCoordY + 1;
                string str = string.Format(singleInfo.UseChangeBasePosSuccess, coordX, coordY);
                PopupManager.Instance.ComfirmPopup.ShowTips(str);


                return;
            }


            string sstr = ConfigManager.Instance.ItemConfig.GetInfo(id).UseSuccessDesc;
            // The description strings "0" and "null" both mean no text, so no fly tip is shown for
            // them.
            if (sstr != "0" && sstr != "null")
            {
                FlyTips.ShowSingle(sstr);
            }

            // Runs for every used item except the base-move item.
            ItemUseBackTips(id);
        }

        /// <summary>
        /// 购买物品操作服务器成功
        /// </summary>
        public void BuyGoodsSuccess(uint index)
        {
            // 关闭等待界面
            PopupManager.Instance.HidePopup(PopupType.Wait);

            // 是否购买成功飘花
            SingleInfo info = ConfigManager.Instance.SingleConfig.GetInfo();
            // The success text comes from the single config; the index argument does not affect
            // it.
            FlyTips.ShowSingle(info.buyGoodsSuccess);
        }


        /// <summary>
        /// 设置背包红点提示数量
        /// </summary>
        private void SetBagTipsCount(int subType, int changedTipsCount)
        {
            // 背包物品数量总共的提示红点
            if (mBagTipsCountDic.ContainsKey(subType))
            {
                // A change of 0 resets the category to zero. Otherwise the change is added, but a
                // result below zero is clamped to zero: 2 with -1 gives 1, and 0 with -1 gives 0.
                // An unknown key logs an error and returns before any label is touched.
                if (changedTipsCount == 0 || mBagTipsCountDic[subType] + changedTipsCount < 0)
                {
                    mBagTipsCountDic[subType] = 0;
                }
                else
                {
                    mBagTipsCountDic[subType] += changedTipsCount;
                }
            }
            else
            {
                Output.Error(string.Format("UIGoods.SetBagTipsCount(), subType={0} is error", subType));
                return;
            }

            // 背包子类物品数量提示红点
            int totalTipsCount = 0;
            // Each category label is refreshed from the dictionary and shown only when its count
            // is above zero. Key 0 is skipped because it is recomputed afterwards as the sum of
            // keys 1 to 4; for example, counts 1, 0, 2 and 0 give a total of 3.
            foreach (KeyValuePair<int, int> kvp in mBagTipsCountDic)
            {
                // 0是总共的
                if (kvp.Key == 0)
                {
                    continue;
                }

                // 添加到总数中
                totalTipsCount += kvp.Value;

                // 大于0才显示
                bool setActive = kvp.Value > 0;
                BitUnity.SetActiveSelf(mBagTipsCountLabelArray[kvp.Key].gameObject, setActive);
                mBagTipsCountLabelArray[kvp.Key].text = kvp.Value.ToString();
            }

            // 背包总数量提示红点
            mBagTipsCountDic[0] = totalTipsCount;
            // The total label is hidden at zero, and the total reaches the main UI on every call,
            // resets included.
            if (totalTipsCount > 0)
            {
                BitUnity.SetActiveSelf(mBagTipsCountLabelArray[0].gameObject, true);
                mBagTipsCountLabelArray[0].text = totalTipsCount.ToString();
            }
            else
            {
                BitUnity.SetActiveSelf(mBagTipsCountLabelArray[0].gameObject, false);
            }


            // 发送消息通知主界面
            UIManager.Instance.MainUI.SetBagTipsCount(totalTipsCount);
        }

        public void ItemUseBackTips(uint id)
        {

            // Shows the red-bag message for the first config entry whose Id equals the used item
            // and whose CanUse is 0, then stops. If no entry matches, nothing is shown.
            List<RedBagItemInfo> infolist = ConfigManager.Instance.RedBagItemConfig.GetInfoList();

            foreach (RedBagItemInfo info in infolist)
            {
                if (info.Id.Equals(id) && info.CanUse.Equals(0u))
                {
                    SingleInfo sinfo = ConfigManager.Instance.SingleConfig.GetInfo();
                    
                        FlyTips.ShowSingle(sinfo.RedBagGiveSuccessStr);
                   
                    
                    return;
                }
            }
        }

    }
}
