/*
 * Drives a three-tab screen of parts, supply lines and depot built from NGUI widgets: it creates
 * item prefabs from config, fills them from the role data singletons, and updates them as network
 * replies and role events arrive. FillData builds one panel per tank type first, then equips the
 * role's parts onto those panels by tank type and position, then fills the depot part, chip and
 * material grids; FillSupplyData separately rebuilds the supply line list. Depot part and chip
 * grids hold whole rows of eight slots, where an empty slot has Index -1. Their display order
 * comes from zero-padded GameObject names that the sort methods assign before telling the grid to
 * reposition. Button handlers check VIP level, gold, energy and config limits before sending
 * requests, and the matching Back and Success methods apply the results to items, counters and
 * popups.
 */
using System.Collections.Generic;
using System;
using Common;
using UnityEngine;
using Config;
using Data;
using Network;
namespace UILogic
{
    public class UIPart : UIBase
    {
        #region 所有的控件

        public UIButton mCloseButton;

        public UIToggleEx mPartTabToggle;
        public UIToggleEx mSupplyTabToggle;
        public UIToggleEx mDepotTabToggle;

        public UISprite mPartContentSprite;
        public UISprite mSupplyContentSprite;
        public UISprite mDepotContentSprite;

        public UIWrapContent mPartWrapContent;
        public UIButton mPartTipsButton;
        public UILabel mPartTipsCountLabel;

        public UILabel mSupplyTipsCountLabel;

        public UIButton mDepotTipsButton;

        public PageTurningGO mPageGO;
        public UIButton mLeftArrowButton;
        public UIButton mRightArrowButton;

        public UIScrollView mSupplyScrollView;
        public UIGrid mSupplyGrid;

        public UIButton mSupplyTipsButton;
        public UILabel mCanAttackCountLabel;
        public UILabel mSurplusResetCountLabel;
        public UIButton mResetButton;
        public UIButton mMopUpButton;

        public UIToggleEx mDepotPartToggle;
        public UIScrollView mDepotPartScrollView;
        public UIGrid mDepotPartGrid;
        public UIButton mResolveMultiPartButton;

        public UIToggleEx mDepotChipToggle;
        public UIScrollView mDepotChipScrollView;
        public UIGrid mDepotChipGrid;
        public UIButton mResolveMultiChipButton;

        public UIToggleEx mMaterialToggle;
        public UIScrollView mMaterialScrollView;
        public UIGrid mMaterialGrid;
        #endregion

        /// <summary>
        /// Item components created by this screen, kept so later network results can find an item
        /// by ID, tank type or UID without searching the scene.
        /// </summary>
        private List<UIPartItem> mPartItemList = new List<UIPartItem>();
        private List<UISupplyItem> mSupplyItemList = new List<UISupplyItem>();
        private List<UIDepotPartItem> mDepotPartItemList = new List<UIDepotPartItem>();
        private List<UIDepotChipItem> mDepotChipItemList = new List<UIDepotChipItem>();
        private List<UIDepotMaterialItem> mDepotMaterialItemList = new List<UIDepotMaterialItem>();

        /// <summary>
        /// Scratch buckets for SortPartItemByRule, cleared at the start of every sort and refilled
        /// from mDepotPartItemList, so they never own items themselves.
        /// </summary>
        private List<UIDepotPartItem> mLvl3PartList = new List<UIDepotPartItem>();
        private List<UIDepotPartItem> mLvl2PartList = new List<UIDepotPartItem>();
        private List<UIDepotPartItem> mLvl1PartList = new List<UIDepotPartItem>();
        private List<UIDepotPartItem> mEmptyPartList = new List<UIDepotPartItem>();

        /// <summary>
        /// Scratch buckets for SortChipItemByRule, used the same way as the part buckets above.
        /// </summary>
        private List<UIDepotChipItem> mLvl3ChipList = new List<UIDepotChipItem>();
        private List<UIDepotChipItem> mLvl2ChipList = new List<UIDepotChipItem>();
        private List<UIDepotChipItem> mLvl1ChipList = new List<UIDepotChipItem>();
        private List<UIDepotChipItem> mEmptyChipList = new List<UIDepotChipItem>();

        /// <summary>
        /// Counter behind the part tab's badge: SetUnEquipPartInfo zeroes it, runs every part
        /// panel, then shows it on mPartTipsCountLabel.
        /// </summary>
        private uint mCanEquipPartCount;
        public uint CanEquipPartCount
        {
            get { return mCanEquipPartCount; }
            set { mCanEquipPartCount = value; }
        }

        public override void CheckWidgets()
        {

        }

        public override void Init()
        {
            // Hides the part badge until SetUnEquipPartInfo has a count to show.
            mPartTipsCountLabel.gameObject.SetActive(false);
        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(mCloseButton.gameObject).onClick = OnClickClose;

            UIEventListenerEx.Get(mPartTipsButton.gameObject).onClick = OnClickPartTips;

            UIEventListenerEx.Get(mLeftArrowButton.gameObject).onClick = OnClickLeftArrow;
            UIEventListenerEx.Get(mRightArrowButton.gameObject).onClick = OnClickRightArrow;

            UIEventListenerEx.Get(mSupplyTipsButton.gameObject).onClick = OnClickSupplyTips;
            UIEventListenerEx.Get(mResetButton.gameObject).onClick = OnClickReset;
            UIEventListenerEx.Get(mMopUpButton.gameObject).onClick = OnClickMopUp;

            UIEventListenerEx.Get(mResolveMultiPartButton.gameObject).onClick = OnClickResolveMultiPart;
            UIEventListenerEx.Get(mResolveMultiChipButton.gameObject).onClick = OnClickResolveMultiChip;

            // The depot tab click also snaps whichever depot sub-tab is active back to the top;
            // the part and supply tab toggles get no click handler here.
            UIEventListenerEx.Get(mDepotTabToggle.gameObject).onClick = OnClickDepotTab;
            UIEventListenerEx.Get(mDepotPartToggle.gameObject).onClick = OnClickDepotPartTab;
            UIEventListenerEx.Get(mDepotChipToggle.gameObject).onClick = OnClickDepotChipTab;
            UIEventListenerEx.Get(mMaterialToggle.gameObject).onClick = OnClickMaterialTab;

            UIEventListenerEx.Get(mDepotTipsButton.gameObject).onClick = OnClickDepotTips;
        }

        public override void Reset()
        {

        }

        public override void RegisterEvent()
        {
            // A VIP level change alters the RefLineCount from VIPConfig, so the remaining reset
            // count label is recomputed; a role level change can unlock parts and supply lines.
            EventManager.Instance.AddVIPLvlChanged(SetSupplyResetCountShow);
            EventManager.Instance.AddRoleLvlChanged(RoleLvlUp);
        }

        private void OnClickClose(GameObject go)
        {
            // Closing means switching to the main UI rather than hiding this one directly.
            UIManager.Instance.ShowUI(UIType.Main);
        }

        private void OnClickPartTips(GameObject go)
        {
            string tips = ConfigManager.Instance.SingleConfig.GetInfo().partTips;
            PopupManager.Instance.TipsPopup.ShowTips(tips);
        }

        private void OnClickDepotTips(GameObject go)
        {
            string tips = ConfigManager.Instance.SingleConfig.GetInfo().depotTips;
            PopupManager.Instance.TipsPopup.ShowTips(tips);
        }

        private void OnClickLeftArrow(GameObject go)
        {
            mPageGO.PrePage();
        }

        private void OnClickRightArrow(GameObject go)
        {
            mPageGO.NextPage();
        }

        private void OnClickSupplyTips(GameObject go)
        {
            string tips = ConfigManager.Instance.SingleConfig.GetInfo().supplyTips;
            PopupManager.Instance.TipsPopup.ShowTips(tips);
        }

        private void OnClickReset(GameObject go)
        {
            // Runs three checks in order before asking for confirmation: resets left under the VIP
            // allowance, the global RefSupplyLineMaxCount cap, then whether the role has enough
            // gold for the next reset.
            SingleInfo info = ConfigManager.Instance.SingleConfig.GetInfo();

            uint vipMaxCount = ConfigManager.Instance.VIPConfig.GetInfo(RoleBaseData.Instance.VIP).RefLineCount;
            uint surplusCount = vipMaxCount - RoleSupplyData.Instance.AlreadyRefreshCount;
            if (surplusCount <= 0)
            {
                FlyTips.ShowSingle(info.ResetSupplyReachVIPMaxCount);
                return;
            }

            uint currAlreadyCount = RoleSupplyData.Instance.AlreadyRefreshCount;
            uint maxCount = ConfigManager.Instance.BaseFormulaConfig.GetInfo().RefSupplyLineMaxCount;
            if (currAlreadyCount >= maxCount)
            {
                FlyTips.ShowSingle(info.reachResetLimit);
                return;
            }

            // The cost table is keyed by the number of the reset about to be bought, so with 2
            // resets already done the cost comes from entry 3.
            uint needGold = ConfigManager.Instance.SupplyResetCostConfig.GetInfo(currAlreadyCount + 1).Cost;
            if (Global.GoldEnough(needGold))
            {
                string tips = string.Format(info.ResetSupplyTips, needGold);
                // The confirm callback is bound before the popup is shown so that pressing confirm
                // runs PopupComfirmResetSupply, which sends the request.
                PopupManager.Instance.TwoButtonPopup.BindingComfirm(PopupComfirmResetSupply);
                PopupManager.Instance.TwoButtonPopup.ShowTips(tips, string.Empty);
            }
        }

        private void OnClickMopUp(GameObject go)
        {
            // Mop-up is gated in order by the config VIP level, at least 1 energy, and at least
            // one supply line with full stars that has not been attacked; only when all pass is
            // the sweep request sent, with the reply handled by MopUpSupplyBack.
            SingleInfo singleInfo = ConfigManager.Instance.SingleConfig.GetInfo();
            uint vipLvl = ConfigManager.Instance.PartFormulaConfig.GetInfo().MopUpReqVIPLvl;
            if (RoleBaseData.Instance.VIP < vipLvl)
            {
                string tips = string.Format(singleInfo.supplyMopupButtonTips, vipLvl);
                PopupManager.Instance.ComfirmPopup.ShowTips(tips);
                return;
            }

            if (RoleBaseData.Instance.Energy < 1)
            {
                // With no energy the player is offered an energy purchase and no request is sent.
                Global.AskBuyEnergy(false);
                return;
            }

            if (!RoleSupplyData.Instance.HaveFullStarNotAttack())
            {
                FlyTips.ShowSingle(singleInfo.hasNotCanMopUpSupply);
                return;
            }

            NetworkClient.Instance.SendMsgSupplyLineSweep();
        }

        private void OnClickResolveMultiPart(GameObject go)
        {
            PopupManager.Instance.ResolveMultiPopup.ShowResolveMultiInfo(EPartType.Part);
        }

        private void OnClickResolveMultiChip(GameObject go)
        {
            PopupManager.Instance.ResolveMultiPopup.ShowResolveMultiInfo(EPartType.Chip);
        }

        /// <summary>
        /// Only one depot sub-toggle is expected to be on; the first active one found, checked
        /// part, chip, then material, is scrolled to the top.
        /// </summary>
        private void OnClickDepotTab(GameObject go)
        {
            if (mDepotPartToggle.value)
            {
                ScrollPartToTop();
            }
            else if (mDepotChipToggle.value)
            {
                ScrollChipToTop();
            }
            else if (mMaterialToggle.value)
            {
                ScrollMaterialToTop();
            }
        }

        private void OnClickDepotPartTab(GameObject go)
        {
            ScrollPartToTop();
        }

        private void OnClickDepotChipTab(GameObject go)
        {
            ScrollChipToTop();
        }

        private void OnClickMaterialTab(GameObject go)
        {
            ScrollMaterialToTop();
        }

        /// <summary>
        /// Closes the confirm popup and shows a wait popup until the server answers;
        /// ResetSupplyCountSuccess hides the wait popup again.
        /// </summary>
        private void PopupComfirmResetSupply(GameObject go)
        {
            PopupManager.Instance.HidePopup(PopupType.TwoButton);
            PopupManager.Instance.ShowPopup(PopupType.Wait);
            NetworkClient.Instance.SendMsgRefSupplyLine();
        }

        /// <summary>
        /// Public entry to open the screen on a chosen tab; unlike ShowOriginalSupply, it also
        /// scrolls the supply list and all three depot lists back to the top.
        /// </summary>
        public void ShowTab(EPartTab tab)
        {
            UIManager.Instance.ShowUI(UIType.Part);

            switch (tab)
            {
                case EPartTab.Part:
                    SetTabSelectedState(true, false, false);
                    break;
                case EPartTab.SupplyLines:
                    SetTabSelectedState(false, true, false);
                    break;
                case EPartTab.Depot:
                    SetTabSelectedState(false, false, true);
                    break;
            }

            // Value 0 on the vertical scroll bar puts the supply list at its top, the same reset
            // used by the depot Scroll…ToTop methods.
            mSupplyScrollView.verticalScrollBar.value = 0;

            ScrollPartToTop();
            ScrollChipToTop();
            ScrollMaterialToTop();
        }

        /// <summary>
        /// Reopens the screen on the supply tab while leaving scroll positions as they were.
        /// </summary>
        public void ShowOriginalSupply()
        {
            UIManager.Instance.ShowUI(UIType.Part);
            SetTabSelectedState(false, true, false);
        }

        /// <summary>
        /// Keeps each tab toggle and its content sprite in step, so exactly the selected flags
        /// decide which content is visible.
        /// </summary>
        private void SetTabSelectedState(bool part, bool supply, bool depot)
        {
            mPartTabToggle.value = part;
            mSupplyTabToggle.value = supply;
            mDepotTabToggle.value = depot;

            mPartContentSprite.gameObject.SetActive(part);
            mSupplyContentSprite.gameObject.SetActive(supply);
            mDepotContentSprite.gameObject.SetActive(depot);
        }

        /// <summary>
        /// Order matters: FillPartPosData creates the per-tank panels that FillEquipPartData looks
        /// up by tank type, and that lookup logs an error and returns null when no panel exists.
        /// </summary>
        public void FillData()
        {
            FillPartPosData();
            FillEquipPartData();

            FillDepotPartData();
            FillDepotChipData();
            FillDepotMaterialData();
        }

        #region FillPartData
        /// <summary>
        /// One part panel per row of PartPosConfig, reused by tank type, then ordered by the names
        /// GetPartItem gave them.
        /// </summary>
        private void FillPartPosData()
        {
            List<PartPosInfo> list = ConfigManager.Instance.PartPosConfig.GetInfoList();
            foreach (PartPosInfo info in list)
            {
                UIPartItem item = GetPartItem(info);
                item.SetPosInfo(info);
            }
            // Alphabetical order follows the names set in GetPartItem, so tank type 2 comes first,
            // then 1, 3 and 4.
            mPartWrapContent.SortAlphabetically();
        }

        /// <summary>
        /// Returns the existing panel for the config row's tank type, or creates, initialises and
        /// registers a new one, so repeated calls never duplicate a tank.
        /// </summary>
        private UIPartItem GetPartItem(PartPosInfo info)
        {
            foreach (UIPartItem item in mPartItemList)
            {
                if (info.TankType == item.TankType)
                {
                    return item;
                }
            }

            UIItemPrefabInfo prefabInfo = ConfigManager.Instance.UIItemPrefabConfig.GetInfo();
            GameObject go = NGUITools.AddChild(mPartWrapContent.gameObject, ResourcesManager.LoadPrefab(prefabInfo.PartItem));
            UIPartItem panel = go.GetComponent<UIPartItem>();
            // Same lifecycle order as this screen: widget check, init, event binding and reset,
            // before any data is filled in.
            panel.CheckWidgets();
            panel.Init();
            panel.BindingEvent();
            panel.Reset();

            panel.FillData(info);

            // These names only fix the panel order for SortAlphabetically; a tank type outside 1
            // to 4 keeps the prefab's name.
            switch (info.TankType)
            {
                case 2:
                    panel.name = "000";
                    break;
                case 1:
                    panel.name = "001";
                    break;
                case 3:
                    panel.name = "002";
                    break;
                case 4:
                    panel.name = "003";
                    break;
            }

            mPartItemList.Add(panel);
            return panel;
        }

        /// <summary>
        /// Lookup-only version of GetPartItem: it never creates a panel and returns null with an
        /// error log when the tank type is unknown.
        /// </summary>
        private UIPartItem GetPartItemByType(uint tankType)
        {
            foreach (UIPartItem item in mPartItemList)
            {
                if (tankType == item.TankType)
                {
                    return item;
                }
            }

            Output.Error(string.Format("UIPart.GetPartItemByType(), tankType={0} is error", tankType));
            return null;
        }
        #endregion

        #region FillEquipPartData
        /// <summary>
        /// Each equipped part's config gives its tank type and position, which pick the panel and
        /// the slot on it; badge counts are refreshed after all parts are placed.
        /// </summary>
        private void FillEquipPartData()
        {
            List<ItemData> dataList = RoleItemData.Instance.GetEquipPartList();
            foreach (ItemData data in dataList)
            {
                PartInfo info = ConfigManager.Instance.PartConfig.GetInfo(data.ItemID);
                UIPartItem partItem = GetPartItemByType(info.TankType);
                partItem.EquipPart(info.Pos, data);
            }
            SetUnEquipPartInfo();
        }

        /// <summary>
        /// Called again by the depot add and remove methods, because moving a part in or out of the
        /// depot changes what can be equipped.
        /// </summary>
        public void SetUnEquipPartInfo()
        {
            // The counter is zeroed before the part panels run and read only after all of them
            // have run.
            mCanEquipPartCount = 0;
            foreach (UIPartItem item in mPartItemList)
            {
                item.SetUnEquipPartInfo();
            }

            // The badge is shown only when the count is non-zero, for example 3 shows "3", 0 hides
            // it.
            bool flag = mCanEquipPartCount != 0;
            mPartTipsCountLabel.gameObject.SetActive(flag);
            mPartTipsCountLabel.text = mCanEquipPartCount.ToString();
        }
        #endregion

        #region FillSupplyData
        /// <summary>
        /// Items are created from the config first, then the role's data unlocks and marks the ones
        /// the server knows. The items of an earlier call (a reconnect resends the data) are dropped first.
        /// </summary>
        public void FillSupplyData()
        {
            // Old items are destroyed and the list cleared before rebuilding, so a second call
            // yields one item per config entry again.
            foreach (UISupplyItem item in mSupplyItemList)
            {
                UnityEngine.Object.Destroy(item.gameObject);
            }
            mSupplyItemList.Clear();
            Dictionary<uint, SupplyLineInfo> dict = ConfigManager.Instance.SupplyLineConfig.GetInfoDict();
            foreach (SupplyLineInfo info in dict.Values)
            {
                AddSupplyItem(info);
            }

            // Role data is matched to items by ID; the inner loop stops at the first match, and
            // data whose ID has no config item is ignored.
            Dictionary<uint, SupplyData> dataDict = RoleSupplyData.Instance.GetSupplyDataDic();
            foreach (SupplyData data in dataDict.Values)
            {
                foreach (UISupplyItem item in mSupplyItemList)
                {
                    if (data.ID == item.ID)
                    {
                        item.SetUnlockInfo(data.Assess, data.CanAttack);
                        break;
                    }
                }
            }

            // Unlock checks run after role data is applied, so they only need to look at items
            // still in NotUnlock state.
            JudgeUnlockSupply();
            SetCanAttackSupplyCountShow();
            SetSupplyResetCountShow();
        }

        /// <summary>
        /// Creates one supply item under mSupplyGrid from a config row and asks the grid to
        /// reposition on its next update.
        /// </summary>
        private void AddSupplyItem(SupplyLineInfo info)
        {
            UIItemPrefabInfo prefabInfo = ConfigManager.Instance.UIItemPrefabConfig.GetInfo();
            GameObject go = NGUITools.AddChild(mSupplyGrid.gameObject, ResourcesManager.LoadPrefab(prefabInfo.SupplyItem));
            UISupplyItem panel = go.GetComponent<UISupplyItem>();
            panel.CheckWidgets();
            panel.Init();
            panel.BindingEvent();
            panel.Reset();
            panel.FillConfigData(info);

            mSupplyItemList.Add(panel);

            mSupplyGrid.repositionNow = true;
        }

        /// <summary>
        /// Updates the star display of the first item with this ID; an unknown ID is silently
        /// ignored, unlike SetSupplyCanAttack which logs an error.
        /// </summary>
        public void SetSupplyStar(uint id, uint starCount)
        {
            foreach (UISupplyItem item in mSupplyItemList)
            {
                if (id == item.ID)
                {
                    item.SetStar(starCount);
                    return;
                }
            }
        }

        public void SetSupplyCanAttack(uint supplyID, bool flag)
        {
            foreach (UISupplyItem item in mSupplyItemList)
            {
                if (supplyID == item.ID)
                {
                    item.SetCanAttack(flag);
                    return;
                }
            }

            Output.Error(string.Format("UIPart.SetSupplyCanAttack(0, supplyID={0} is error", supplyID));
        }

        /// <summary>
        /// Counts items whose GetCanAttack is true; the result drives both the tab badge and the
        /// can-attack label.
        /// </summary>
        public uint GetCanAttackSupplyCount()
        {
            uint count = 0;
            foreach (UISupplyItem item in mSupplyItemList)
            {
                if (item.GetCanAttack())
                {
                    ++count;
                }
            }
            return count;
        }

        /// <summary>
        /// Badge shows the count only when it is above zero, while the label always shows the
        /// formatted count, including 0.
        /// </summary>
        private void SetCanAttackSupplyCountShow()
        {
            uint count = GetCanAttackSupplyCount();

            if (count > 0)
            {
                mSupplyTipsCountLabel.text = count.ToString();
                mSupplyTipsCountLabel.gameObject.SetActive(true);
            }
            else
            {
                mSupplyTipsCountLabel.gameObject.SetActive(false);
            }

            string tips = ConfigManager.Instance.SingleConfig.GetInfo().curCanAttackSupplyTips;
            mCanAttackCountLabel.text = string.Format(tips, count);
        }

        /// <summary>
        /// Remaining resets are the VIP allowance minus resets already used, for example an
        /// allowance of 5 with 2 used shows 2 remaining of the config text as 3.
        /// </summary>
        private void SetSupplyResetCountShow()
        {
            uint vipMaxCount = ConfigManager.Instance.VIPConfig.GetInfo(RoleBaseData.Instance.VIP).RefLineCount;
            uint count = vipMaxCount - RoleSupplyData.Instance.AlreadyRefreshCount;
            if (count < 0)
            {
                count = 0;
                mResetButton.isEnabled = false;
            }

            string tips = ConfigManager.Instance.SingleConfig.GetInfo().supplySurplusResetCount;
            mSurplusResetCountLabel.text = string.Format(tips, count);
        }
        #endregion

        /// <summary>
        /// After a battle on one supply line: it can no longer be attacked, its stars are read back
        /// from RoleSupplyData, and the badge and label are recounted.
        /// </summary>
        public void AttackSupplyResult(uint id)
        {
            SetSupplyCanAttack(id, false);

            uint starCount = RoleSupplyData.Instance.GetSupplyAssess(id);
            SetSupplyStar(id, starCount);

            SetCanAttackSupplyCountShow();
        }

        /// <summary>
        /// Server confirmed a paid reset: closes the wait popup shown by PopupComfirmResetSupply,
        /// shows a success tip, and reuses the daily reset path.
        /// </summary>
        public void ResetSupplyCountSuccess()
        {
            PopupManager.Instance.HidePopup(PopupType.Wait);
            FlyTips.ShowSingle(ConfigManager.Instance.SingleConfig.GetInfo().resetSupplySuccess);
            DailyResetSupply();
        }

        /// <summary>
        /// Every unlocked supply line becomes attackable again; lines still in NotUnlock stay as
        /// they are.
        /// </summary>
        private void ResetAllCanAttackSupply()
        {
            foreach (UISupplyItem item in mSupplyItemList)
            {
                if (item.State != ESupplyState.NotUnlock)
                {
                    item.SetCanAttack(true);
                }
            }
        }

        /// <summary>
        /// Shared by the daily reset and the paid reset: reopen all unlocked lines, then recount
        /// the badge and the remaining reset count.
        /// </summary>
        public void DailyResetSupply()
        {
            ResetAllCanAttackSupply();
            SetCanAttackSupplyCountShow();
            SetSupplyResetCountShow();
        }

        /// <summary>
        /// Builds one popup text from the sweep results stored in RoleSupplyData: each swept line
        /// is marked as no longer attackable and contributes its name, exp and prestige amounts,
        /// then one line per dropped item.
        /// </summary>
        public void MopUpSupplyBack(uint msgID, uint errorCode)
        {
            List<MopUpSupplyGet> items = RoleSupplyData.Instance.GetMopUpSupplyGetList();

            string tips = string.Empty;
            SingleInfo info = ConfigManager.Instance.SingleConfig.GetInfo();

            // OtherGoodsConfig entries 1 and 2 supply only the display names printed before the
            // Exp and Prestige amounts.
            string expTips = ConfigManager.Instance.OtherGoodsConfig.GetInfo(1).name;
            string prestigeTips = ConfigManager.Instance.OtherGoodsConfig.GetInfo(2).name;

            foreach (MopUpSupplyGet item in items)
            {
                SetSupplyCanAttack(item.SupplyID, false);

                string supplyName = ConfigManager.Instance.SupplyLineConfig.GetInfo(item.SupplyID).name;
                tips += string.Format(info.mopUpBeatInfo, supplyName);
                tips += string.Format("{0}x{1},{2}x{3}", expTips, item.Exp, prestigeTips, item.Prestige);

                foreach (uint getID in item.ItemIDs)
                {
                    ItemInfo itemInfo = ConfigManager.Instance.ItemConfig.GetInfo(getID);
                    PartInfo part = ConfigManager.Instance.PartConfig.GetInfo(getID);
                    string color;
                    // Items with ItemType 1 whose part Type is not 3 take the color of their part
                    // class from PartClassConfig; every other item uses the single configured
                    // mop-up color.
                    if (itemInfo.ItemType == 1 && part.Type != 3)
                    {
                        uint @class = part.Class;
                        color = ConfigManager.Instance.PartClassConfig.GetInfo(@class).color;
                    }
                    else
                    {
                        color = info.mopUpGetItemColor;
                    }
                    // The color value opens an NGUI color tag and "[-]" closes it, so only the
                    // item name with "x1" is colored.
                    tips += string.Format(" {0}\n{1}x1[-]", color, itemInfo.Name);
                }
                tips += "\n";
            }
            // The completion text always follows the drop list after a blank line.
            string result = string.Format("{0}\n\n{1}", tips, info.mopUpSupplyComplete);

            // For error codes 1 and 2 an extra line, colored with an NGUI color tag, is inserted
            // between the drop list and the completion text; other codes add nothing.
            if (errorCode == 1 || errorCode == 2)
            {
                string codeTips = "[ff0000]" + Global.GetErrorCodeTips(msgID, errorCode);
                result = string.Format("{0}\n\n{1}\n\n{2}", tips, codeTips, info.mopUpSupplyComplete);
            }

            PopupManager.Instance.ComfirmPopup.ShowMopUpTips(result);
            // Swept lines were marked unattackable above, so the badge and label are recounted
            // last.
            SetCanAttackSupplyCountShow();
        }

        /// <summary>
        /// Server confirmed equipping: the item's state becomes Use, the tank panel is found by the
        /// part's tank type, the part is placed at its position, and the same UID is taken out of
        /// the depot grid.
        /// </summary>
        public void EquipPartBack(uint itemID, uint uID)
        {
            ItemData data = RoleItemData.Instance.ModifyPartState(uID, EPartState.Use);

            PartInfo partInfo = ConfigManager.Instance.PartConfig.GetInfo(itemID);
            foreach (UIPartItem panel in mPartItemList)
            {
                if (partInfo.TankType == panel.TankType)
                {
                    panel.EquipPart(partInfo.Pos, data);
                    RemoveSingleDepotPart(uID);
                    return;
                }
            }

            Output.Error(string.Format("UIPart.EquipPartBack(), partInfo.TankType={0} is error", partInfo.TankType));
        }

        /// <summary>
        /// Server confirmed unequipping: the role item with this UID is found, the tank panel's
        /// slot at the part's position is cleared, and that item data is put back into the depot
        /// grid.
        /// </summary>
        public void UnEquipPartBack(uint itemID, uint uID)
        {
            List<ItemData> dataList = RoleItemData.Instance.GetItemDataList();
            foreach (ItemData data in dataList)
            {
                if (uID == data.Part.UID)
                {
                    PartInfo partInfo = ConfigManager.Instance.PartConfig.GetInfo(itemID);
                    foreach (UIPartItem panel in mPartItemList)
                    {
                        if (partInfo.TankType == panel.TankType)
                        {
                            panel.UnEquipPart(partInfo.Pos);
                            AddSingleDepotPart(data);
                            return;
                        }
                    }

                    Output.Error(string.Format("UIPart.UnEquipPartBack(), partInfo.TankType={0} is error", partInfo.TankType));
                }
            }
        }

        /// <summary>
        /// Role level changes can unlock part slots and supply lines, and new unlocks change the
        /// attackable count.
        /// </summary>
        private void RoleLvlUp()
        {
            JudgeUnlockPart();
            JudgeUnlockSupply();
            SetCanAttackSupplyCountShow();
        }

        private void JudgeUnlockPart()
        {
            foreach (UIPartItem item in mPartItemList)
            {
                item.JudgeUnlockPart();
            }
        }

        /// <summary>
        /// Only items still locked are checked, so already unlocked lines keep their state and
        /// stars.
        /// </summary>
        private void JudgeUnlockSupply()
        {
            foreach (UISupplyItem item in mSupplyItemList)
            {
                if (item.State == ESupplyState.NotUnlock)
                {
                    item.IsUnlockPoints();
                }
            }
        }

        /// <summary>
        /// Slots per depot grid row; depot part and chip grids always grow by whole rows of this
        /// many.
        /// </summary>
        private const int cOneLinePartCount = 8;
        #region FillDepotData
        /// <summary>
        /// Slot count is PartBagCount, or when the unequipped parts exceed it, the part count
        /// rounded up to a whole row: 19 parts with a bag of 16 gives (19 / 8 + 1) * 8 = 24 slots,
        /// and 24 parts give exactly 24.
        /// </summary>
        private void FillDepotPartData()
        {
            PartFormulaInfo info = ConfigManager.Instance.PartFormulaConfig.GetInfo();
            List<ItemData> dataList = RoleItemData.Instance.GetUnEquipPartList();

            int count = info.PartBagCount;
            if (dataList.Count > count)
            {
                bool flag = dataList.Count % cOneLinePartCount == 0;
                count = flag ? (dataList.Count / cOneLinePartCount) * cOneLinePartCount : (dataList.Count / cOneLinePartCount + 1) * cOneLinePartCount;
            }
            // Every slot is created, but only the first dataList.Count get item data; the rest
            // stay empty, and the rule sort then reorders them all.
            for (int index = 0; index < count; ++index)
            {
                UIDepotPartItem item = AddEmptyDepotPartItem(index);
                if (index < dataList.Count)
                {
                    item.FillData(index, dataList[index]);
                }
            }
            SortPartItemByRule();
        }

        /// <summary>
        /// Creates one empty depot part slot whose name is its index zero-padded to three digits,
        /// for example 7 becomes "007", so string order matches index order for indices up to 999.
        /// </summary>
        private UIDepotPartItem AddEmptyDepotPartItem(int index)
        {
            UIItemPrefabInfo prefabInfo = ConfigManager.Instance.UIItemPrefabConfig.GetInfo();
            GameObject go = NGUITools.AddChild(mDepotPartGrid.gameObject, ResourcesManager.LoadPrefab(prefabInfo.DepotPartItem));
            UIDepotPartItem panel = go.GetComponent<UIDepotPartItem>();
            panel.CheckWidgets();
            panel.Init();
            panel.BindingEvent();
            panel.Reset();

            panel.name = index.ToString("d3");

            mDepotPartItemList.Add(panel);
            mDepotPartGrid.repositionNow = true;

            return panel;
        }

        /// <summary>
        /// Puts the part into the first empty slot (Index -1); when none is free it appends a whole
        /// new row of eight empty slots and fills the first of them, for example 24 full slots
        /// become 32 with the part at slot 24.
        /// </summary>
        public void AddSingleDepotPart(ItemData data)
        {
            SetUnEquipPartInfo();

            bool flag = false;
            for (int i = 0; i < mDepotPartItemList.Count; ++i)
            {
                UIDepotPartItem item = mDepotPartItemList[i];
                if (item.Index == -1)
                {
                    item.FillData(i, data);
                    flag = true;
                    break;
                }
            }
            if (!flag)
            {
                int begin = mDepotPartItemList.Count;
                int end = mDepotPartItemList.Count + cOneLinePartCount;
                for (int index = begin; index < end; ++index)
                {
                    AddEmptyDepotPartItem(index);
                }
                mDepotPartItemList[begin].FillData(begin, data);
            }
            // Re-sorting after the insert moves the new part into its quality and ID position
            // rather than leaving it where the free slot was.
            SortPartItemByRule();
        }

        /// <summary>
        /// Empties the slot holding this UID and renames it to the last index, while every later
        /// slot's name drops by one; sorting by name then keeps the remaining order and moves the
        /// emptied slot to the end.
        /// </summary>
        public void RemoveSingleDepotPart(uint uID)
        {
            SetUnEquipPartInfo();

            bool flag = false;
            for (int i = 0; i < mDepotPartItemList.Count; ++i)
            {
                UIDepotPartItem item = mDepotPartItemList[i];
                if (uID == item.ItemData.Part.UID)
                {
                    flag = true;

                    item.Reset();
                    // With 5 slots and the match at position 1, that slot becomes "004" and
                    // positions 2, 3 and 4 become "001", "002" and "003".
                    item.name = (mDepotPartItemList.Count - 1).ToString("d3");
                }
                else
                {
                    if (flag)
                    {
                        item.name = (i - 1).ToString("d3");
                    }
                }
            }
            // Only the name sort runs here, so the quality order set earlier is kept without
            // re-bucketing.
            SortPartItemByName();
            mDepotPartGrid.repositionNow = true;
        }

        /// <summary>
        /// Same sizing as FillDepotPartData but with FragmentBagCount and the role's chip list:
        /// above the bag size, the slot count is rounded up to a whole row of eight.
        /// </summary>
        private void FillDepotChipData()
        {
            PartFormulaInfo info = ConfigManager.Instance.PartFormulaConfig.GetInfo();
            List<ItemData> dataList = RoleItemData.Instance.GetChipList();

            int count = info.FragmentBagCount;
            if (dataList.Count > count)
            {
                bool flag = dataList.Count % cOneLinePartCount == 0;
                count = flag ? (dataList.Count / cOneLinePartCount) * cOneLinePartCount : (dataList.Count / cOneLinePartCount + 1) * cOneLinePartCount;
            }

            for (int index = 0; index < count; ++index)
            {
                UIDepotChipItem item = AddEmptyDepotChipItem(index);
                if (index < dataList.Count)
                {
                    item.FillData(index, dataList[index]);
                }
            }
            SortChipItemByRule();
        }

        /// <summary>
        /// Creates one empty chip slot named by its zero-padded index, mirroring
        /// AddEmptyDepotPartItem.
        /// </summary>
        private UIDepotChipItem AddEmptyDepotChipItem(int index)
        {
            UIItemPrefabInfo prefabInfo = ConfigManager.Instance.UIItemPrefabConfig.GetInfo();
            GameObject go = NGUITools.AddChild(mDepotChipGrid.gameObject, ResourcesManager.LoadPrefab(prefabInfo.DepotChipItem));
            UIDepotChipItem panel = go.GetComponent<UIDepotChipItem>();
            panel.CheckWidgets();
            panel.Init();
            panel.BindingEvent();
            panel.Reset();

            panel.name = index.ToString("d3");

            mDepotChipItemList.Add(panel);
            mDepotChipGrid.repositionNow = true;
            return panel;
        }

        /// <summary>
        /// Same free-slot-or-new-row logic as AddSingleDepotPart, but without refreshing the part
        /// badge.
        /// </summary>
        public void AddSingleDepotChip(ItemData data)
        {
            bool flag = false;
            for (int i = 0; i < mDepotChipItemList.Count; ++i)
            {
                UIDepotChipItem item = mDepotChipItemList[i];
                if (item.Index == -1)
                {
                    item.FillData(i, data);
                    flag = true;
                    break;
                }
            }
            if (!flag)
            {
                int begin = mDepotChipItemList.Count;
                int end = mDepotChipItemList.Count + cOneLinePartCount;
                for (int index = begin; index < end; ++index)
                {
                    AddEmptyDepotChipItem(index);
                }
                mDepotChipItemList[begin].FillData(begin, data);
            }
            SortChipItemByRule();
        }

        /// <summary>
        /// Chips are matched by item ID instead of UID; the emptied slot is renamed to the last
        /// index and later slots move up one, as in RemoveSingleDepotPart.
        /// </summary>
        public void RemoveSingleDepotChip(uint id)
        {
            bool flag = false;
            for (int i = 0; i < mDepotChipItemList.Count; ++i)
            {
                UIDepotChipItem item = mDepotChipItemList[i];
                if (id == item.ID)
                {
                    flag = true;
                    item.Reset();
                    item.name = (mDepotChipItemList.Count - 1).ToString("d3");
                }
                else
                {
                    if (flag)
                    {
                        item.name = (i - 1).ToString("d3");
                    }
                }
            }
            SortChipItemByName();
            mDepotChipGrid.repositionNow = true;
        }

        /// <summary>
        /// A count of 0 removes the chip slot entirely; any other count only updates the displayed
        /// amount.
        /// </summary>
        private void SetDepotChipCount(uint id, uint count)
        {
            foreach (UIDepotChipItem item in mDepotChipItemList)
            {
                if (id == item.ID)
                {
                    if (count == 0)
                    {
                        RemoveSingleDepotChip(id);
                    }
                    else
                    {
                        item.SetCount(count);
                    }
                    return;
                }
            }
            Output.Error(string.Format("UIPart.SetDepotChipCout(), id={0} is error", id));
        }

        /// <summary>
        /// Every material from DepotMaterialConfig gets an item even when the role owns none, and
        /// counts are then set only for role items with ItemType 1 whose part Type is 3.
        /// </summary>
        private void FillDepotMaterialData()
        {
            Dictionary<uint, DepotMaterialInfo> dict = ConfigManager.Instance.DepotMaterialConfig.GetInfoDict();
            foreach (DepotMaterialInfo info in dict.Values)
            {
                AddDepotMaterialItem(info);
            }

            List<ItemData> dataList = RoleItemData.Instance.GetItemDataList();
            foreach (ItemData data in dataList)
            {
                ItemInfo info = ConfigManager.Instance.ItemConfig.GetInfo(data.ItemID);
                if (info.ItemType == 1)
                {
                    uint type = ConfigManager.Instance.PartConfig.GetInfo(data.ItemID).Type;
                    if (type == 3)
                    {
                        SetDepotMaterialCount(data.ItemID, data.Count);
                    }
                }
            }
        }

        private void AddDepotMaterialItem(DepotMaterialInfo info)
        {
            UIItemPrefabInfo prefabInfo = ConfigManager.Instance.UIItemPrefabConfig.GetInfo();
            GameObject go = NGUITools.AddChild(mMaterialGrid.gameObject, ResourcesManager.LoadPrefab(prefabInfo.DepotMaterialItem));
            UIDepotMaterialItem panel = go.GetComponent<UIDepotMaterialItem>();
            panel.CheckWidgets();
            panel.Init();
            panel.BindingEvent();
            panel.Reset();

            panel.FillData(info);

            mDepotMaterialItemList.Add(panel);
            mMaterialGrid.repositionNow = true;
        }

        /// <summary>
        /// Material items are fixed by config, so a count update for an ID without an item only
        /// logs an error.
        /// </summary>
        private void SetDepotMaterialCount(uint id, uint count)
        {
            foreach (UIDepotMaterialItem item in mDepotMaterialItemList)
            {
                if (id == item.ID)
                {
                    item.SetCount(count);

                    return;
                }
            }
            Output.Error(string.Format("UIPart.SetDepotMaterialCount(), id={0} is error", id));
        }
        #endregion

        /// <summary>
        /// Add partItem，chipItem，materialItem（资源）
        /// </summary>
        public void AddPartItems(ItemData itemData)
        {
            // A non-zero UID marks an individual part that takes its own depot slot; items without
            // a UID are stacked by ID and routed by their part Type, with 2 going to the chip grid
            // and 3 to the material counts.
            if (itemData.Part.UID != 0)
            {
                AddSingleDepotPart(itemData);
            }
            else
            {
                uint partType = ConfigManager.Instance.PartConfig.GetInfo(itemData.ItemID).Type;
                switch (partType)
                {
                    case 2:
                        AddSingleDepotChip(itemData);
                        break;
                    case 3:
                        SetDepotMaterialCount(itemData.ItemID, itemData.Count);
                        break;
                    default:
                        Output.Error(string.Format("UIPart.AddPartItems(), itemData.ID={0} or partType={1} is error", itemData.ItemID, partType));
                        break;
                }
            }
        }

        /// <summary>
        /// Count updates for stacked items only: part Type 2 updates or removes a chip slot, Type 3
        /// updates a material count, and any other type is logged.
        /// </summary>
        public void PartItemsChange(uint itemID, uint count)
        {
            uint partType = ConfigManager.Instance.PartConfig.GetInfo(itemID).Type;
            switch (partType)
            {
                case 2:
                    SetDepotChipCount(itemID, count);
                    break;
                case 3:
                    SetDepotMaterialCount(itemID, count);
                    break;
                default:
                    Output.Error(string.Format("UIPart.PartItemsChange(), partType={0} is error", partType));
                    break;
            }
        }

        /// <summary>
        /// Each addition entry goes to the panel whose TankType equals the entry's TType; entries
        /// for unknown tank types are skipped without an error.
        /// </summary>
        public void FillTankAddInfo()
        {
            Dictionary<uint, AdditionData> dict = RoleItemData.Instance.GetPartAdditionDataDic();
            foreach (AdditionData data in dict.Values)
            {
                foreach (UIPartItem item in mPartItemList)
                {
                    if ((uint)data.TType == item.TankType)
                    {
                        item.FillTankAddInfo(data);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Single-entry version of FillTankAddInfo, which logs an error when no panel matches the
        /// tank type.
        /// </summary>
        public void TankAddChange(AdditionData data)
        {
            foreach (UIPartItem item in mPartItemList)
            {
                if ((uint)data.TType == item.TankType)
                {
                    item.TankAddChange(data);
                    return;
                }
            }
            Output.Error(string.Format("UIPart.TankAddChange(), data.TType={0} is error", (uint)data.TType));
        }


        /// <summary>
        /// Ratio of summed strength levels to summed highest levels over all tank panels, for
        /// example 12 of 48 gives 0.25; the float conversion avoids integer division, and a zero
        /// maximum returns 0.
        /// </summary>
        public float GetStrengthLvlPro()
        {
            uint strengthLvlSum = 0;
            uint highestStrengthLvlSum = 0;
            foreach (UIPartItem item in mPartItemList)
            {
                strengthLvlSum += item.GetStrengthLvlSum();
                highestStrengthLvlSum += item.GetStrengthHighestLvlSum();
            }

            if (highestStrengthLvlSum <= 0)
            {
                return 0;
            }
            return System.Convert.ToSingle(strengthLvlSum) / highestStrengthLvlSum;
        }

        /// <summary>
        /// Same ratio as GetStrengthLvlPro over reform levels, with 0 when the maximum sum is zero.
        /// </summary>
        public float GetReformLvlPro()
        {
            uint reformLvlSum = 0;
            uint highestReformLvlSum = 0;
            foreach (UIPartItem item in mPartItemList)
            {
                reformLvlSum += item.GetReformLvlSum();
                highestReformLvlSum += item.GetReformHighestLvlSum();
            }

            if (highestReformLvlSum <= 0)
            {
                return 0;
            }
            return System.Convert.ToSingle(reformLvlSum) / highestReformLvlSum;
        }

        /// <summary>
        /// Same ratio over part quality sums, with 0 when there are no panels or the maximum is
        /// zero.
        /// </summary>
        public float GetQualityPro()
        {
            uint currqualitySum = 0;
            uint highestQualitySum = 0;
            foreach (UIPartItem item in mPartItemList)
            {
                currqualitySum += item.GetQualitySum();
                highestQualitySum += item.GetHighestQualitySum();
            }

            if (highestQualitySum <= 0)
            {
                return 0;
            }
            return System.Convert.ToSingle(currqualitySum) / highestQualitySum;
        }

        /// <summary>
        /// Returns 1 as soon as any filled depot part fits the same tank type and position with a
        /// Class higher than the given quality, otherwise 0; slots with ItemID 0 are skipped as
        /// empty.
        /// </summary>
        public uint GetDepotBetterPart(uint tankType, uint pos, uint quality)
        {
            foreach (UIDepotPartItem item in mDepotPartItemList)
            {
                if (0 == item.ItemData.ItemID)
                {
                    continue;
                }

                PartInfo partInfo = ConfigManager.Instance.PartConfig.GetInfo(item.ItemData.ItemID);
                if (tankType == partInfo.TankType)
                {
                    if (pos == partInfo.Pos)
                    {
                        if (quality < partInfo.Class)
                        {
                            return 1;
                        }
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Sums each tank panel's own count of better depot parts; the per-panel rule is inside
        /// UIPartItem.
        /// </summary>
        public uint GetDepotBetterSum()
        {
            uint count = 0;
            foreach (UIPartItem item in mPartItemList)
            {
                count += item.GetDepotBetterPartSum();
            }
            return count;
        }

        /// <summary>
        /// The UID and new strength level go to every equipped panel and every depot slot, so
        /// whichever holds that UID can update itself.
        /// </summary>
        public void RefreshPartSLvl(uint uID, uint sLvl)
        {
            foreach (UIPartItem panel in mPartItemList)
            {
                panel.RefreshPartSLvl(uID, sLvl);
            }
            foreach (UIDepotPartItem item in mDepotPartItemList)
            {
                item.RefreshPartSLvl(uID, sLvl);
            }
        }

        /// <summary>
        /// Reform level counterpart of RefreshPartSLvl, broadcast to equipped panels and depot
        /// slots alike.
        /// </summary>
        public void RefreshPartRLvl(uint uID, uint rLvl)
        {
            foreach (UIPartItem panel in mPartItemList)
            {
                panel.RefreshPartRLvl(uID, rLvl);
            }
            foreach (UIDepotPartItem item in mDepotPartItemList)
            {
                item.RefreshPartRLvl(uID, rLvl);
            }
        }

        #region SortPart，Chip
        /// <summary>
        /// Display order is quality 3, then 2, then 1, each in ascending ItemID, then empty slots;
        /// it is applied by renaming items "000", "001" and so on and then sorting the list by
        /// name.
        /// </summary>
        private void SortPartItemByRule()
        {
            mLvl3PartList.Clear();
            mLvl2PartList.Clear();
            mLvl1PartList.Clear();
            mEmptyPartList.Clear();

            // An item whose Quality is none of 1, 2 or 3 and that is not empty lands in no bucket
            // and keeps its existing name.
            foreach (UIDepotPartItem item in mDepotPartItemList)
            {
                if (item.Index == -1)
                {
                    mEmptyPartList.Add(item);
                }
                else if (item.Quality == 3)
                {
                    mLvl3PartList.Add(item);
                }
                else if (item.Quality == 2)
                {
                    mLvl2PartList.Add(item);
                }
                else if (item.Quality == 1)
                {
                    mLvl1PartList.Add(item);
                }
            }
            mLvl3PartList.Sort((UIDepotPartItem x, UIDepotPartItem y) =>
            {
                return x.ItemData.ItemID.CompareTo(y.ItemData.ItemID);
            });
            mLvl2PartList.Sort((UIDepotPartItem x, UIDepotPartItem y) =>
            {
                return x.ItemData.ItemID.CompareTo(y.ItemData.ItemID);
            });
            mLvl1PartList.Sort((UIDepotPartItem x, UIDepotPartItem y) =>
            {
                return x.ItemData.ItemID.CompareTo(y.ItemData.ItemID);
            });

            int index = 0;
            //lvl3 item sort
            foreach (UIDepotPartItem item in mLvl3PartList)
            {
                item.name = (index++).ToString("d3");
            }
            //lvl2 item sort
            foreach (UIDepotPartItem item in mLvl2PartList)
            {
                item.name = (index++).ToString("d3");
            }
            //lvl1 item sort
            foreach (UIDepotPartItem item in mLvl1PartList)
            {
                item.name = (index++).ToString("d3");
            }
            //empty item sort
            foreach (UIDepotPartItem item in mEmptyPartList)
            {
                item.name = (index++).ToString("d3");
            }

            // Sorting the backing list by the new names keeps list positions equal to display
            // positions, which the free-slot search and RemoveSingleDepotPart rely on.
            SortPartItemByName();
            mDepotPartGrid.repositionNow = true;
        }

        /// <summary>
        /// String comparison of the zero-padded names gives index order, for example "009" before
        /// "010".
        /// </summary>
        private void SortPartItemByName()
        {
            mDepotPartItemList.Sort((UIDepotPartItem x, UIDepotPartItem y) =>
            {
                return x.name.CompareTo(y.name);
            });
        }

        /// <summary>
        /// Chip version of SortPartItemByRule: quality 3, 2, 1 then empty slots, sorted within each
        /// quality by chip ID instead of ItemData.ItemID.
        /// </summary>
        private void SortChipItemByRule()
        {
            mLvl3ChipList.Clear();
            mLvl2ChipList.Clear();
            mLvl1ChipList.Clear();
            mEmptyChipList.Clear();

            foreach (UIDepotChipItem item in mDepotChipItemList)
            {
                if (item.Index == -1)
                {
                    mEmptyChipList.Add(item);
                }
                else if (item.Quality == 3)
                {
                    mLvl3ChipList.Add(item);
                }
                else if (item.Quality == 2)
                {
                    mLvl2ChipList.Add(item);
                }
                else if (item.Quality == 1)
                {
                    mLvl1ChipList.Add(item);
                }
            }
            mLvl3ChipList.Sort((UIDepotChipItem x, UIDepotChipItem y) =>
            {
                return x.ID.CompareTo(y.ID);
            });
            mLvl2ChipList.Sort((UIDepotChipItem x, UIDepotChipItem y) =>
            {
                return x.ID.CompareTo(y.ID);
            });
            mLvl1ChipList.Sort((UIDepotChipItem x, UIDepotChipItem y) =>
            {
                return x.ID.CompareTo(y.ID);
            });

            int index = 0;
            //lvl3 item sort
            foreach (UIDepotChipItem item in mLvl3ChipList)
            {
                item.name = (index++).ToString("d3");
            }
            //lvl2 item sort
            foreach (UIDepotChipItem item in mLvl2ChipList)
            {
                item.name = (index++).ToString("d3");
            }
            //lvl1 item sort
            foreach (UIDepotChipItem item in mLvl1ChipList)
            {
                item.name = (index++).ToString("d3");
            }
            //empty item sort
            foreach (UIDepotChipItem item in mEmptyChipList)
            {
                item.name = (index++).ToString("d3");
            }

            SortChipItemByName();
            mDepotChipGrid.repositionNow = true;
        }

        /// <summary>
        /// Keeps mDepotChipItemList in the same order as the names shown in the grid.
        /// </summary>
        private void SortChipItemByName()
        {
            mDepotChipItemList.Sort((UIDepotChipItem x, UIDepotChipItem y) =>
            {
                return x.name.CompareTo(y.name);
            });
        }
        #endregion

        /// <summary>
        /// A vertical scroll bar value of 0 is the position these Scroll…ToTop methods use for the
        /// top of each list.
        /// </summary>
        public void ScrollPartToTop()
        {
            mDepotPartScrollView.verticalScrollBar.value = 0;
        }

        public void ScrollChipToTop()
        {
            mDepotChipScrollView.verticalScrollBar.value = 0;
        }

        private void ScrollMaterialToTop()
        {
            mMaterialScrollView.verticalScrollBar.value = 0;
        }
    }
}
