/*
 * Drives the guild depot window, which has three tabs: goods, applications and log. Each tab fills
 * a pool of pre-created item views from lists held by RoleGuildDepotData. When the data outgrows a
 * pool, the pool grows in fixed steps, and its views are hidden and refilled rather than
 * destroyed. Server replies arrive through FillData, ApplyingChanged, AskLogSuccess and
 * CancelApplySuccess. While the window is hidden, the ReFill methods only set dirty flags, and
 * Show refills later. Gold is taken out of the goods list and shown in the first of
 * OtherGoodsItemArray, and the player's own pending application gets a separate panel with a
 * cancel button.
 */
namespace UILogic
{
    using Common;
    using Config;
    using Data;
    using Network;
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    public class UIGuildDepot : UIBase
    {
        /// <summary>
        /// Pool of goods views under DetailGrid: 64 come from Init, and later growth comes in
        /// multiples of 8.
        /// </summary>
        private List<UIGuildDepotGoodsItem> mGoodsItemList = new List<UIGuildDepotGoodsItem>();
        private const int cPreCreateGoodsItemCount = 0x40;
        private const int cOnceExpandGoodsItemCount = 8;
        /// <summary>
        /// Applying views under ApplyGrid: 30 come from Init, and later growth comes in multiples
        /// of 10.
        /// </summary>
        private List<UIGuildDepotApplyingItem> mApplyingItemList = new List<UIGuildDepotApplyingItem>();
        private const int cPreCreateApplyingItemCount = 30;
        private const int cOnceExpandApplyingItemCount = 10;
        /// <summary>
        /// Log views under LogGrid: 100 are created and this pool never grows, which is why
        /// ReFillLogData trims the log to 100 entries.
        /// </summary>
        private List<UIGuildDepotLogItem> mLogItemList = new List<UIGuildDepotLogItem>();
        private const int cPreCreateLogItemCount = 0x64;
        /// <summary>
        /// Dirty flags set by the ReFill methods while the window is hidden; Show clears each set
        /// flag and reruns that refill.
        /// </summary>
        private bool mGoodsDataChanged;
        private bool mApplyingDataChanged;
        private bool mLogDataChanged;
        /// <summary>
        /// Order string of the player's own application, empty when there is none;
        /// OnClickCancelApply sends nothing while it is empty.
        /// </summary>
        private string mSelfApplyOrder = string.Empty;
        private bool mFirstAskDepotInfo = true;
        /// <summary>
        /// Stays true until AskLogSuccess runs, so each log tab click sends a request until a reply
        /// has arrived.
        /// </summary>
        private bool mFirstAskLog = true;
        /// <summary>
        /// Gold entry with nothing set but its type (Init sets it), shown in the gold slot when the
        /// goods list has no gold.
        /// </summary>
        private DepotGoodsData mWithoutGoldData = new DepotGoodsData();
        public Transform CloseTF;
        public TabScript Tabs;
        public Transform TipsTF;
        public UIGuildDepotGoodsItem[] OtherGoodsItemArray;
        public UIScrollView DetailScrollView;
        public UIGrid DetailGrid;
        public Transform SelfApplyContentTF;
        public SingleGoodsGO SelfGoodsScript;
        public UILabel DateLabel;
        public Transform CancelApplyTF;
        public Transform SelfWithoutApplyTipsTF;
        public UIScrollView ApplyScrollView;
        public UIGrid ApplyGrid;
        public Transform OtherWithoutApplyTipsTF;
        public UIScrollView LogScrollView;
        public UIGrid LogGrid;

        /// <summary>
        /// Instantiates the configured prefab under ApplyGrid and sets the item up in the same
        /// order every pool here uses, ending with Reset so it starts hidden, then asks the grid to
        /// lay out again.
        /// </summary>
        private void AddApplyingItem()
        {
            UIItemPrefabInfo info = Singleton<ConfigManager>.Instance.UIItemPrefabConfig.GetInfo();
            GameObject gameObject = NGUITools.AddChild(this.ApplyGrid.gameObject, ResourcesManager.LoadPrefab(info.GuildDepotApplyingItem));
            UIGuildDepotApplyingItem component = gameObject.GetComponent<UIGuildDepotApplyingItem>();
            component.CheckWidgets();
            component.Init();
            component.BindingEvent();
            component.Reset();
            this.mApplyingItemList.Add(component);
            this.ApplyGrid.repositionNow = true;
        }

        /// <summary>
        /// Same setup as AddApplyingItem, for a goods view under DetailGrid.
        /// </summary>
        private void AddGoodsItem()
        {
            UIItemPrefabInfo info = Singleton<ConfigManager>.Instance.UIItemPrefabConfig.GetInfo();
            GameObject gameObject = NGUITools.AddChild(this.DetailGrid.gameObject, ResourcesManager.LoadPrefab(info.GuildDepotGoodsItem));
            UIGuildDepotGoodsItem component = gameObject.GetComponent<UIGuildDepotGoodsItem>();
            component.CheckWidgets();
            component.Init();
            component.BindingEvent();
            component.Reset();
            this.mGoodsItemList.Add(component);
            this.DetailGrid.repositionNow = true;
        }

        /// <summary>
        /// Same setup again, for a log view under LogGrid.
        /// </summary>
        private void AddLogItem()
        {
            UIItemPrefabInfo info = Singleton<ConfigManager>.Instance.UIItemPrefabConfig.GetInfo();
            GameObject gameObject = NGUITools.AddChild(this.LogGrid.gameObject, ResourcesManager.LoadPrefab(info.GuildDepotLogItem));
            UIGuildDepotLogItem component = gameObject.GetComponent<UIGuildDepotLogItem>();
            component.CheckWidgets();
            component.Init();
            component.BindingEvent();
            component.Reset();
            this.mLogItemList.Add(component);
            this.LogGrid.repositionNow = true;
        }

        /// <summary>
        /// SetSelfApplyingInfo has no shown check, so the player's own application panel updates
        /// even while the list itself is only marked dirty.
        /// </summary>
        public void ApplyingChanged()
        {
            this.ReFillApplyingData();
            this.SetSelfApplyingInfo();
        }

        /// <summary>
        /// Clearing mFirstAskLog stops the log tab from requesting the log again.
        /// </summary>
        public void AskLogSuccess()
        {
            this.mFirstAskLog = false;
            Singleton<PopupManager>.Instance.HidePopup(PopupType.Wait);
            this.ReFillLogData();
        }

        /// <summary>
        /// Only the panels change; mSelfApplyOrder keeps its value until SetSelfApplyingInfo runs
        /// again.
        /// </summary>
        public void CancelApplySuccess()
        {
            Singleton<PopupManager>.Instance.HidePopup(PopupType.Wait);
            this.SelfApplyContentTF.gameObject.SetActive(false);
            this.SelfWithoutApplyTipsTF.gameObject.SetActive(true);
        }

        /// <summary>
        /// Sets up the fixed goods views placed in the window; SetGoldInfo uses the first one for
        /// gold.
        /// </summary>
        public override void CheckWidgets()
        {
            UIGuildDepotGoodsItem[] otherGoodsItemArray = this.OtherGoodsItemArray;
            int index = 0;
            int length = otherGoodsItemArray.Length;
            while (index < length)
            {
                UIGuildDepotGoodsItem item = otherGoodsItemArray[index];
                item.CheckWidgets();
                item.Init();
                item.BindingEvent();
                item.Reset();
                index++;
            }
        }

        /// <summary>
        /// Depot info reply. The refills run before ShowUI, so if the window is still hidden they
        /// only set dirty flags, which Show then consumes.
        /// </summary>
        public void FillData()
        {
            this.mFirstAskDepotInfo = false;
            this.ReFillGoodsData();
            this.ReFillApplyingData();
            this.SetSelfApplyingInfo();
            Singleton<PopupManager>.Instance.HidePopup(PopupType.Wait);
            Singleton<UIManager>.Instance.ShowUI(UIType.GuildDepot);
        }

        /// <summary>
        /// The pools are filled up front, so the first refills need no instantiation unless the
        /// data outgrows them.
        /// </summary>
        public override void Init()
        {
            this.mWithoutGoldData.GoodsType = EGuildGoodsType.Gold;
            this.PreCreateGoodsItem(0x40);
            this.PreCreateApplyingItem(30);
            this.PreCreateLogItem();
        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(this.CloseTF.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickClose);
            UIEventListenerEx.Get(this.TipsTF.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickTips);
            UIEventListenerEx.Get(this.CancelApplyTF.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickCancelApply);
            // Toggles 0, 1 and 2 are the detail, apply and log tabs; each click scrolls that list
            // back to the top.
            UIEventListenerEx.Get(this.Tabs.ToggleArray[0].gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickDetailTab);
            UIEventListenerEx.Get(this.Tabs.ToggleArray[1].gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickApplyTab);
            UIEventListenerEx.Get(this.Tabs.ToggleArray[2].gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickLogTab);
        }

        private void OnClickApplyTab(GameObject go)
        {
            this.ApplyScrollView.verticalScrollBar.value = 0f;
        }

        private void OnClickCancelApply(GameObject go)
        {
            if (this.mSelfApplyOrder != string.Empty)
            {
                Singleton<PopupManager>.Instance.ShowPopup(PopupType.Wait);
                Singleton<NetworkClient>.Instance.SendMsgCancleLegionStoreItemApply(this.mSelfApplyOrder);
            }
        }

        /// <summary>
        /// Closing switches to the guild window rather than hiding this one directly.
        /// </summary>
        private void OnClickClose(GameObject go)
        {
            Singleton<UIManager>.Instance.ShowUI(UIType.Guild);
        }

        private void OnClickDetailTab(GameObject go)
        {
            this.DetailScrollView.verticalScrollBar.value = 0f;
        }

        private void OnClickLogTab(GameObject go)
        {
            // Only clicks before the first reply ask the server; after that the tab shows whatever
            // ReFillLogData last filled.
            if (this.mFirstAskLog)
            {
                Singleton<PopupManager>.Instance.ShowPopup(PopupType.Wait);
                Singleton<NetworkClient>.Instance.SendMsgGetLegionStoreLogs();
            }
            this.LogScrollView.verticalScrollBar.value = 0f;
        }

        private void OnClickTips(GameObject go)
        {
            SingleInfo info = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
            Singleton<PopupManager>.Instance.TipsPopup.ShowTips(info.GuildDepotTips);
        }

        private void PreCreateApplyingItem(int createCount)
        {
            for (int i = 0; i < createCount; i++)
            {
                this.AddApplyingItem();
            }
        }

        private void PreCreateGoodsItem(int createCount)
        {
            for (int i = 0; i < createCount; i++)
            {
                this.AddGoodsItem();
            }
        }

        private void PreCreateLogItem()
        {
            for (int i = 0; i < 0x64; i++)
            {
                this.AddLogItem();
            }
        }

        public override void Reset()
        {
        }

        /// <summary>
        /// When the window is hidden, this only marks the data dirty. When it is shown, it hides
        /// every view, grows the pool if needed, fills the views in list order and shows the empty
        /// tip when there are no applications.
        /// </summary>
        public void ReFillApplyingData()
        {
            if (!Singleton<UIManager>.Instance.IsShow(UIType.GuildDepot))
            {
                this.mApplyingDataChanged = true;
            }
            else
            {
                foreach (UIGuildDepotApplyingItem item in this.mApplyingItemList)
                {
                    item.Reset();
                }
                List<DepotApplyingData> applyingList = Singleton<RoleGuildDepotData>.Instance.GetApplyingList();
                int count = applyingList.Count - this.mApplyingItemList.Count;
                if (count > 0)
                {
                    // Rounds the shortfall up to whole steps of 10: with 30 views and 43 entries
                    // the shortfall is 13, so 10 * (1 + 1) = 20 views are added.
                    int num2 = count / 10;
                    int num3 = ((count % 10) <= 0) ? 0 : 1;
                    this.PreCreateApplyingItem(10 * (num2 + num3));
                }
                for (int i = 0; i < applyingList.Count; i++)
                {
                    DepotApplyingData applyingData = applyingList[i];
                    UIGuildDepotApplyingItem item2 = this.mApplyingItemList[i];
                    item2.FillData(applyingData);
                }
                bool flag = (applyingList.Count <= 0) ? true : false;
                this.OtherWithoutApplyTipsTF.gameObject.SetActive(flag);
                this.ApplyGrid.repositionNow = true;
            }
        }

        public void ReFillGoodsData()
        {
            if (!Singleton<UIManager>.Instance.IsShow(UIType.GuildDepot))
            {
                this.mGoodsDataChanged = true;
            }
            else
            {
                foreach (UIGuildDepotGoodsItem item in this.mGoodsItemList)
                {
                    item.Reset();
                }
                List<DepotGoodsData> goodsList = Singleton<RoleGuildDepotData>.Instance.GetGoodsList();
                int count = goodsList.Count - this.mGoodsItemList.Count;
                // Same rounding in steps of 8: with 64 views and 70 entries, 8 views are added.
                // The count includes any gold entry, though gold takes no view from this pool.
                if (count > 0)
                {
                    int num2 = count / 8;
                    int num3 = ((count % 8) <= 0) ? 0 : 1;
                    this.PreCreateGoodsItem(8 * (num2 + num3));
                }
                int index = 0;
                int num5 = 0;
                while (index < goodsList.Count)
                {
                    DepotGoodsData goods = goodsList[index];
                    // num5 only advances for non-gold entries, so the goods views are filled
                    // without a gap where gold sat in the list; gold goes to SetGoldInfo's slot.
                    if (goods.GoodsType != EGuildGoodsType.Gold)
                    {
                        UIGuildDepotGoodsItem item2 = this.mGoodsItemList[num5++];
                        item2.FillData(goods);
                    }
                    index++;
                }
                this.SetGoldInfo();
                this.DetailGrid.repositionNow = true;
            }
        }

        public void ReFillLogData()
        {
            if (!Singleton<UIManager>.Instance.IsShow(UIType.GuildDepot))
            {
                this.mLogDataChanged = true;
            }
            else
            {
                foreach (UIGuildDepotLogItem item in this.mLogItemList)
                {
                    item.Reset();
                }
                List<DepotLogData> depotLogList = Singleton<RoleGuildDepotData>.Instance.GetDepotLogList();
                // Entries at the front are removed until 100 remain, matching the fixed pool size.
                while (depotLogList.Count > 0x64)
                {
                    depotLogList.RemoveAt(0);
                }
                int num = 0;
                // Walks the list backwards so the last entry fills the first view: with 3 entries,
                // index 2 goes to view 0 and index 0 to view 2.
                for (int i = depotLogList.Count - 1; i >= 0; i--)
                {
                    DepotLogData logData = depotLogList[i];
                    UIGuildDepotLogItem item2 = this.mLogItemList[num];
                    item2.FillData(logData);
                    num++;
                }
                this.LogGrid.repositionNow = true;
            }
        }

        public override void RegisterEvent()
        {
        }

        public override void Show()
        {
            // Each show starts on the detail tab. A flag is cleared before its refill, and the
            // refill only sets it again if the window is still not reported as shown.
            base.Show();
            this.SelectTab(ETabType.Detail);
            if (this.mGoodsDataChanged)
            {
                this.mGoodsDataChanged = false;
                this.ReFillGoodsData();
            }
            if (this.mApplyingDataChanged)
            {
                this.mApplyingDataChanged = false;
                this.ReFillApplyingData();
            }
            if (this.mLogDataChanged)
            {
                this.mLogDataChanged = false;
                this.ReFillLogData();
            }
        }

        public void SelectTab(ETabType tab)
        {
            this.Tabs.SetTabSelectedState((int) tab);
            this.DetailScrollView.verticalScrollBar.value = 0f;
            this.ApplyScrollView.verticalScrollBar.value = 0f;
            this.LogScrollView.verticalScrollBar.value = 0f;
        }

        public void SelfPosChanged()
        {
            // Every applying view, hidden ones included, recomputes its agree and refuse buttons
            // from the current guild position.
            foreach (UIGuildDepotApplyingItem item in this.mApplyingItemList)
            {
                item.SelfPosChanged();
            }
        }

        private void SetGoldInfo()
        {
            // The first gold entry in the goods list fills OtherGoodsItemArray[0]; if there is
            // none, the placeholder fills it, so the slot still shows gold.
            foreach (DepotGoodsData data in Singleton<RoleGuildDepotData>.Instance.GetGoodsList())
            {
                if (data.GoodsType == EGuildGoodsType.Gold)
                {
                    UIGuildDepotGoodsItem item = this.OtherGoodsItemArray[0];
                    item.FillData(data);
                    return;
                }
            }
            UIGuildDepotGoodsItem item2 = this.OtherGoodsItemArray[0];
            item2.FillData(this.mWithoutGoldData);
        }

        private void SetSelfApplyingInfo()
        {
            // Takes the first application whose RoleID equals the player's ID, keeps its order for
            // cancelling, and shows its goods and date; goods types other than Gold and Item leave
            // the goods view as it was. With no match, the panel hides, the tip shows and the
            // order is cleared.
            bool flag = false;
            List<DepotApplyingData> applyingList = Singleton<RoleGuildDepotData>.Instance.GetApplyingList();
            foreach (DepotApplyingData data in applyingList)
            {
                if (Singleton<RoleBaseData>.Instance.ID == data.RoleID)
                {
                    flag = true;
                    this.mSelfApplyOrder = data.Order;
                    if (data.GoodsType == EGuildGoodsType.Gold)
                    {
                        this.SelfGoodsScript.InitGoods(EGoodsType.Gold, data.GoodsID, data.GoodsCount);
                    }
                    else if (data.GoodsType == EGuildGoodsType.Item)
                    {
                        this.SelfGoodsScript.InitGoods(EGoodsType.Prop, data.GoodsID, data.GoodsCount);
                    }
                    this.DateLabel.text = Global.ToDateMdHm(data.Date);
                    break;
                }
            }
            this.SelfApplyContentTF.gameObject.SetActive(flag);
            this.SelfWithoutApplyTipsTF.gameObject.SetActive(!flag);
            if (!flag)
            {
                this.mSelfApplyOrder = string.Empty;
            }
        }

        /// <summary>
        /// Becomes false once FillData has run and is never set back to true here.
        /// </summary>
        public bool FirstAskDepotInfo
        {
            get
            {
                return this.mFirstAskDepotInfo;
            }
        }

        /// <summary>
        /// Values start at 1, and SelectTab passes them unchanged to SetTabSelectedState.
        /// </summary>
        public enum ETabType
        {
            Detail = 1,
            Apply = 2,
            Log = 3
        }
    }
}
