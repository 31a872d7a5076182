/*
 * Drives the device workshop panel, which has three tabs: building the workshop, listing
 * producible props, and showing the production queue. Show rebuilds all three from game data in a
 * fixed order. The build texts are read from config only once per instance and cached in the mReq
 * fields that the upgrade check uses. Server replies and game events arrive through public
 * callbacks and registered handlers. Many of these touch widgets only while UIManager reports the
 * panel as shown, so a hidden panel gets its lists rebuilt on the next Show. The two item lists
 * own the spawned child objects and are what the callbacks search to find, refresh or destroy
 * rows.
 */
#region using

using System.Collections.Generic;
using Common;
using Config;
using Data;
using Logic;
using Network;
using Scene;
using UnityEngine;

#endregion

namespace UILogic
{
    /// <summary>
    /// Panel behaviour for the workshop, driven through the UIBase calls CheckWidgets, Init,
    /// BindingEvent, Reset and RegisterEvent, plus Show and Hide; the widget fields are public so
    /// they can be wired on the prefab.
    /// </summary>
    public class UIDeviceWorkshop : UIBase
    {
        #region Field

        public UIButton mCloseButton;

        public UILabel mLvlLabel;

        public UISprite mIconSprite;

        // tab
        public UIToggleEx mBuildToggle;

        public UIToggleEx mCreateToggle;

        public UIToggleEx mProductionToggle;

        // tabContent
        public UISprite mBuildContentSprite;

        public UISprite mCreateContentSprite;

        public UISprite mProductionContentSprite;

        // build content
        public UILabel mNameLabel;

        public UILabel mDescLabel;

        public UILabel mUpgradeTimeLabel;

        public UIButton mBuildButton;

        public UISlider mBuildTimeSlider;

        public UISprite mReqIronSprite;

        public UISprite mReqHeavyOilSprite;

        public UISprite mReqNickelSprite;

        public UILabel mCmdCenterNameLabel;

        public UILabel mIronNameLabel;

        public UILabel mHeavyOilNameLabel;

        public UILabel mNickelNameLabel;

        public UILabel mReqCmdCenterLvlLabel;

        public UILabel mReqIronLabel;

        public UILabel mReqHeavyOilLabel;

        public UILabel mReqNickelLabel;

        public UILabel mOwnCmdCenterLvlLabel;

        public UILabel mOwnIronLabel;

        public UILabel mOwnHeavyOilLabel;

        public UILabel mOwnNickelLabel;

        public UISprite mCmdCenterLvlIsEnoughSprite;

        public UISprite mIronIsEnoughSprite;

        public UISprite mHeavyOilIsEnoughSprite;

        public UISprite mNickelIsEnoughSprite;

        // create content
        public UITable mCreateTable;

        public UIScrollView mCreateScrollView;

        // production content
        public UIGrid mProductionGrid;

        public UIScrollView mProductionScrollView;

        public UISprite mProduceTipsSprite;

        public UIButton mGotoProduceButton;

        /// <summary>
        /// Helper that shows the full-level tip for the workshop whenever SetBuildState runs.
        /// </summary>
        public BuildingGroundGO mReqResGroundGO;

        /// <summary>
        /// Set once FillBuildData has written the static build texts and never cleared here, so
        /// later Show calls skip the config reads and only re-evaluate the upgrade conditions.
        /// </summary>
        private bool mBuildDataIsFill;

        // upgrade ready
        private int mReqCmdCenterLvl;

        /// <summary>
        /// Requirements cached by FillBuildData from the level info; SetIsSatisfyConditionUpgrade
        /// compares owned amounts against them, so they must be filled before it runs. The nickel
        /// requirement is taken from ReqLead.
        /// </summary>
        private uint mReqIron;

        private uint mReqHeavyOil;

        private uint mReqNickel;

        /// <summary>
        /// Spawned prop creation rows, one per entry of the produce prop config; FillCreateData
        /// destroys and rebuilds them on each Show.
        /// </summary>
        private List<UIPropCreateInfoItem> mPropCreateInfoItemList =
            new List<UIPropCreateInfoItem>();

        /// <summary>
        /// Spawned production queue rows, matched to server callbacks through their ProduceNum;
        /// cleared on Hide and rebuilt on Show.
        /// </summary>
        private List<UIProductionPropItem> mProductionPropItemList =
            new List<UIProductionPropItem>();

        #endregion

        #region UI面板代码生成(业务面板禁修区)

        /// <summary>
        /// Returns the live list itself, so callers see later rebuilds and should not hold rows
        /// across a FillCreateData call, which destroys them.
        /// </summary>
        public List<UIPropCreateInfoItem> GetPropCreateInfoItemList()
        {
            return mPropCreateInfoItemList;
        }

        public override void CheckWidgets()
        {
        }

        public override void Init()
        {
        }

        /// <summary>
        /// Click handlers are assigned rather than added, so calling this again replaces the
        /// previous handler instead of stacking a second one.
        /// </summary>
        public override void BindingEvent()
        {
            UIEventListenerEx.Get(mCloseButton.gameObject).onClick
                = OnClickClose;
            UIEventListenerEx.Get(mBuildButton.gameObject).onClick
                = OnClickBuild;
            UIEventListenerEx.Get(mGotoProduceButton.gameObject).onClick
                = OnClickGotoProduce;
        }

        public override void Reset()
        {
        }

        /// <summary>
        /// The upgrade reply handler is tied to the workshop building index only; the resource,
        /// command center and VIP handlers each do nothing unless the panel is shown.
        /// </summary>
        public override void RegisterEvent()
        {
            EventManager.Instance.AddUpBuildBack(
                EBuildingIndex.DeviceWorkshop, UpgradeBack);
            EventManager.Instance.AddOwnResChanged(OwnResChanged);
            EventManager.Instance.AddCmdCenterLvlChanged(CmdCenterLvlChanged);
            EventManager.Instance.AddVIPLvlChanged(VIPLvlChanged);
        }

        private void OnClickClose(GameObject go)
        {
            UIManager.Instance.ShowUI(UIType.Main);
        }

        /// <summary>
        /// Sends the build request only after Global.BuildingCanBuild passes; the wait popup stays
        /// up until UpgradeBack hides it when the reply event fires.
        /// </summary>
        private void OnClickBuild(GameObject go)
        {
            if (!Global.BuildingCanBuild(EBuildingIndex.DeviceWorkshop))
            {
                return;
            }

            PopupManager.Instance.ShowPopup(PopupType.Wait);

            BuildData build =
                RoleBuildsData.Instance.GetBuildData(
                    EBuildingIndex.DeviceWorkshop);
            // Cell id and building id come from the player's stored build data for the workshop;
            // the middle argument is passed as 0.
            NetworkClient.Instance.SendMsgBuildingUp(build.CellID, 0, build.Id);
        }

        /// <summary>
        /// Jumps to the Create tab, which lists the props that can be queued.
        /// </summary>
        private void OnClickGotoProduce(GameObject go)
        {
            SelectTab(EDeviceWorkshopTab.Create);
        }

        #endregion

        #region Method

        /// <summary>
        /// Order matters here: SetBuildState first decides which tabs exist, and FillBuildData then
        /// caches requirements before checking them. The two list rebuilds run before their scroll
        /// bars are reset to the top.
        /// </summary>
        public override void Show()
        {
            base.Show();


            SetBuildState();
            FillBuildData();

            FillCreateData();

            FillProductionData();

            // 滚动到顶部
            mCreateScrollView.verticalScrollBar.value = 0;
            mProductionScrollView.verticalScrollBar.value = 0;
        }

        /// <summary>
        /// Only the production rows are destroyed here; creation rows stay alive until the next
        /// Show rebuilds them.
        /// </summary>
        public override void Hide()
        {
            base.Hide();

            ClearProductionData();
        }

        /// <summary>
        /// Asks every creation row to refresh itself from its own data; rows are neither added nor
        /// removed.
        /// </summary>
        public void RefreshPropCreateInfoItem()
        {
            foreach (UIPropCreateInfoItem item in mPropCreateInfoItemList)
            {
                item.RefreshItem();
            }
        }

        /// <summary>
        /// Opens the panel through UIManager first and then picks the tab, so the selection applies
        /// to the panel being displayed.
        /// </summary>
        public void ShowTab(EDeviceWorkshopTab tab)
        {
            UIManager.Instance.ShowUI(UIType.DeviceWorkshop);
            SelectTab(tab);
        }

        /// <summary>
        /// A tab value outside the three cases leaves the current selection unchanged.
        /// </summary>
        private void SelectTab(EDeviceWorkshopTab tab)
        {
            switch (tab)
            {
                case EDeviceWorkshopTab.Build:
                    SetTabSelectedState(true, false, false);
                    break;

                case EDeviceWorkshopTab.Create:
                    SetTabSelectedState(false, true, false);
                    break;

                case EDeviceWorkshopTab.Production:
                    SetTabSelectedState(false, false, true);
                    break;
            }
        }

        /// <summary>
        /// Each toggle and its content sprite are set from the same flag, so the highlighted tab
        /// and the visible page stay in step; SelectTab always passes exactly one true.
        /// </summary>
        private void SetTabSelectedState(bool build, bool create, bool production)
        {
            mBuildToggle.value = build;
            mBuildContentSprite.gameObject.SetActive(build);

            mCreateToggle.value = create;
            mCreateContentSprite.gameObject.SetActive(create);

            mProductionToggle.value = production;
            mProductionContentSprite.gameObject.SetActive(production);
        }

        /// <summary>
        /// The static texts and icons are written only on the first call. Every call, including
        /// later ones, falls through to SetIsSatisfyConditionUpgrade so the marks reflect current
        /// resources.
        /// </summary>
        private void FillBuildData()
        {
            if (!mBuildDataIsFill)
            {
                BuildingLvlInfo info =
                    RoleBuildsData.Instance.GetBuildLvlInfo(
                        EBuildingIndex.DeviceWorkshop);

                mReqCmdCenterLvl = info.ReqCenterLevel;
                mReqIron = info.ReqIron;
                mReqHeavyOil = info.ReqOil;
                mReqNickel = info.ReqLead;

                // 第一次进入时设置面板数据
                string icon =
                    ConfigManager.Instance.BuildingSumConfig.GetInfo(10u).icon;
                mIconSprite.atlas = AllAtlas.Instance.GetAtlas(icon);
                mIconSprite.spriteName = icon;

                mLvlLabel.text = info.Name;

                mNameLabel.text = info.Name;
                mDescLabel.text = info.desc;
                mUpgradeTimeLabel.text = Global.ToFormatTime(info.UpgradeTime);

                mCmdCenterNameLabel.text =
                    ConfigManager.Instance.BuildingSumConfig.GetInfo(5u).name;

                Dictionary<uint, ResBuildingSumInfo> resDict =
                    ConfigManager.Instance.ResBuildingSumConfig.GetInfoDict();
                mReqIronSprite.spriteName = resDict[1u].resIcon;
                mReqHeavyOilSprite.spriteName = resDict[4u].resIcon;
                mReqNickelSprite.spriteName = resDict[2u].resIcon;

                mIronNameLabel.text = resDict[1u].resName;
                mHeavyOilNameLabel.text = resDict[4u].resName;
                mNickelNameLabel.text = resDict[2u].resName;

                // A negative required level is shown as Lv0; for example, ReqCenterLevel -1
                // displays Lv0, while 5 displays Lv5.
                mReqCmdCenterLvlLabel.text =
                    "Lv" + (info.ReqCenterLevel >= 0 ? info.ReqCenterLevel : 0);

                mReqIronLabel.text =
                    Global.ResToUpString(info.ReqIron);
                mReqHeavyOilLabel.text =
                    Global.ResToUpString(info.ReqOil);
                mReqNickelLabel.text =
                    Global.ResToUpString(info.ReqLead);

                mBuildDataIsFill = true;
            }

            SetIsSatisfyConditionUpgrade();
        }

        /// <summary>
        /// Destroys each row's game object before clearing the list, so no orphan rows stay under
        /// the table.
        /// </summary>
        private void ClearCreateData()
        {
            foreach (UIPropCreateInfoItem item in mPropCreateInfoItemList)
            {
                Destroy(item.gameObject);
            }

            mPropCreateInfoItemList.Clear();
        }

        /// <summary>
        /// Instantiates the row prefab named in the UI item prefab config under the table and runs
        /// the same setup sequence the panel itself uses. It then fills the row with the prop info
        /// and flags the table to lay out its children again.
        /// </summary>
        private void AddCreateInfoItem(ProducePropInfo info)
        {
            // 加载显示道具信息的prefab
            UIItemPrefabInfo prefabInfo =
                ConfigManager.Instance.UIItemPrefabConfig.GetInfo();
            GameObject child =
                NGUITools.AddChild(mCreateTable.gameObject,
                    ResourcesManager.LoadPrefab(
                        prefabInfo.PropCreateInfoItem));
            UIPropCreateInfoItem item =
                child.GetComponent<UIPropCreateInfoItem>();
            // 参数设为父节点和填充值(边缘和元素间距)
            item.InitAutoCenterItem(mCreateScrollView, mCreateTable.padding.y);

            // CheckWidgets, Init, BindingEvent and Reset run before FillData so the row's widgets
            // and handlers are set up when data is written.
            item.CheckWidgets();
            item.Init();
            item.BindingEvent();
            item.Reset();

            item.FillData(info);

            mPropCreateInfoItemList.Add(item);

            // repositionNow asks the NGUI table to re-lay out its children on its next update, so
            // setting it once per added row is enough.
            mCreateTable.repositionNow = true;
        }

        /// <summary>
        /// One row is added per value in the produce prop dictionary, in the dictionary's
        /// enumeration order.
        /// </summary>
        private void FillCreateData()
        {
            ClearCreateData();

            Dictionary<uint, ProducePropInfo> createPropDict =
                ConfigManager.Instance.ProducePropConfig.GetInfoDict();

            foreach (ProducePropInfo item in createPropDict.Values)
            {
                AddCreateInfoItem(item);
            }
        }

        private void ClearProductionData()
        {
            foreach (UIProductionPropItem item in mProductionPropItemList)
            {
                Destroy(item.gameObject);
            }

            mProductionPropItemList.Clear();
        }

        /// <summary>
        /// Same setup as AddCreateInfoItem, but for a queue entry under the production grid and
        /// without the auto-center setup.
        /// </summary>
        private void AddProductionItem(QueueData qData)
        {
            UIItemPrefabInfo prefabInfo =
                ConfigManager.Instance.UIItemPrefabConfig.GetInfo();
            GameObject child =
                NGUITools.AddChild(mProductionGrid.gameObject,
                    ResourcesManager.LoadPrefab(
                        prefabInfo.ProductionPropItem));
            UIProductionPropItem item =
                child.GetComponent<UIProductionPropItem>();

            item.CheckWidgets();
            item.Init();
            item.BindingEvent();
            item.Reset();

            item.FillData(qData);

            mProductionPropItemList.Add(item);

            mProductionGrid.repositionNow = true;
        }

        /// <summary>
        /// Finds the first row whose ProduceNum equals the queue entry's Id and refills it; if no
        /// row matches, nothing changes.
        /// </summary>
        public void UpdateProductionItem(QueueData qData)
        {
            foreach (UIProductionPropItem item in mProductionPropItemList)
            {
                if (item.ProduceNum == qData.Id)
                {
                    item.FillData(qData);
                    return;
                }
            }
        }

        /// <summary>
        /// Rebuilds the queue rows from the player's produce queue. It then updates the empty-queue
        /// tip and the production info shown outside the panel.
        /// </summary>
        private void FillProductionData()
        {
            ClearProductionData();

            List<QueueData> queueList =
                RoleQueuesData.Instance.GetCreatePropList();

            foreach (QueueData item in queueList)
            {
                AddProductionItem(item);
            }

            // 生产提示
            SetProduceTips();
            SetProductionPropInfo();
        }

        #endregion

        #region Command

        /// <summary>
        /// flag is true once the workshop has a level other than 0; then the Create and Production
        /// tabs appear and the build button hides. The time slider is always hidden here, and only
        /// UpgradeBack shows it.
        /// </summary>
        private void SetBuildState()
        {
            bool flag =
                RoleBuildsData.Instance.GetBuildLvl(
                    EBuildingIndex.DeviceWorkshop) != 0;

            mCreateToggle.gameObject.SetActive(flag);

            mProductionToggle.gameObject.SetActive(flag);

            mBuildButton.gameObject.SetActive(!flag);

            mBuildTimeSlider.gameObject.SetActive(false);

            mReqResGroundGO.SetBuildingFullLvlTips(
                EBuildingIndex.DeviceWorkshop);
        }

        /// <summary>
        /// Runs only while the workshop level is 0. Every mark starts as Fork and the button starts
        /// enabled; each passing requirement switches its mark to Hook, and each failing one
        /// disables the button and prefixes the owned value with NGUI's red color code. The button
        /// therefore stays enabled only when all four checks pass. For example, a command center at
        /// Lv3 against a requirement of Lv5 keeps its Fork, shows "[ff0000]Lv3" and disables the
        /// button.
        /// </summary>
        private void SetIsSatisfyConditionUpgrade()
        {
            if (RoleBuildsData.Instance.GetBuildLvl(
                    EBuildingIndex.DeviceWorkshop) <= 0)
            {
                mCmdCenterLvlIsEnoughSprite.spriteName = "Fork";
                mIronIsEnoughSprite.spriteName = "Fork";
                mHeavyOilIsEnoughSprite.spriteName = "Fork";
                mNickelIsEnoughSprite.spriteName = "Fork";

                SetUpgradeButtonEnabled(true);

                uint cmdCenterLvl =
                    RoleBuildsData.Instance.GetBuildLvl(
                        EBuildingIndex.CmdCenter);
                // The unsigned level is compared with the signed requirement after both widen to
                // long, so a negative requirement is always met.
                if (cmdCenterLvl >= mReqCmdCenterLvl)
                {
                    mCmdCenterLvlIsEnoughSprite.spriteName = "Hook";
                    mOwnCmdCenterLvlLabel.text = "Lv" + cmdCenterLvl;
                }
                else
                {
                    SetUpgradeButtonEnabled(false);
                    mOwnCmdCenterLvlLabel.text = "[ff0000]Lv" + cmdCenterLvl;
                }

                if (RoleResData.Instance.ResData.Iron >= mReqIron)
                {
                    mIronIsEnoughSprite.spriteName = "Hook";
                    mOwnIronLabel.text =
                        Global.ResToDownString(
                            RoleResData.Instance.ResData.Iron);
                }
                else
                {
                    SetUpgradeButtonEnabled(false);
                    mOwnIronLabel.text = "[ff0000]" +
                                         Global.ResToDownString(
                                             RoleResData.Instance.ResData.Iron);
                }

                if (RoleResData.Instance.ResData.HeavyOil >= mReqHeavyOil)
                {
                    mHeavyOilIsEnoughSprite.spriteName = "Hook";
                    mOwnHeavyOilLabel.text =
                        Global.ResToDownString(
                            RoleResData.Instance.ResData.HeavyOil);
                }
                else
                {
                    SetUpgradeButtonEnabled(false);
                    mOwnHeavyOilLabel.text = "[ff0000]" +
                                             Global.ResToDownString(
                                                 RoleResData.Instance.ResData.
                                                             HeavyOil);
                }

                if (RoleResData.Instance.ResData.Nickel >= mReqNickel)
                {
                    mNickelIsEnoughSprite.spriteName = "Hook";
                    mOwnNickelLabel.text =
                        Global.ResToDownString(
                            RoleResData.Instance.ResData.Nickel);
                }
                else
                {
                    SetUpgradeButtonEnabled(false);
                    mOwnNickelLabel.text = "[ff0000]" +
                                           Global.ResToDownString(
                                               RoleResData.Instance.ResData.
                                                           Nickel);
                }
            }
        }

        private void SetUpgradeButtonEnabled(bool flag)
        {
            mBuildButton.isEnabled = flag;
        }

        /// <summary>
        /// Reply to the build request: clears the wait popup opened by OnClickBuild and swaps the
        /// build button for the time slider. The cellID argument is not used.
        /// </summary>
        private void UpgradeBack(uint cellID)
        {
            PopupManager.Instance.HidePopup(PopupType.Wait);

            mBuildTimeSlider.gameObject.SetActive(true);

            mBuildButton.gameObject.SetActive(false);
        }

        /// <summary>
        /// Reacts only for cell 11u. The tab state and description are refreshed only when the new
        /// level info has an upgraded level above 0, but the main UI shortcut is opened in either
        /// case.
        /// </summary>
        public void BuildUpSuccess(uint cellID, uint newID)
        {
            if (cellID == 11u)
            {
                BuildingLvlInfo lvlInfo =
                    ConfigManager.Instance.BuildingLvlConfig.GetInfo(newID);

                if (lvlInfo.UpgradedLevel > 0)
                {
                    SetBuildState();

                    mDescLabel.text = lvlInfo.desc;
                }

                UIManager.Instance.MainUI.OpenDeviceWorkshopShortcut();
            }
        }

        /// <summary>
        /// The main UI info is refreshed even when the panel is hidden. The row is added and the
        /// Production tab selected only while the panel is shown, because a hidden panel rebuilds
        /// its rows from the queue on the next Show.
        /// </summary>
        public void ProducePropBack(QueueData propData)
        {
            PopupManager.Instance.HidePopup(PopupType.Wait);

            SetProductionPropInfo();

            if (UIManager.Instance.IsShow(UIType.DeviceWorkshop))
            {
                AddProductionItem(propData);
                SetProduceTips();

                SelectTab(EDeviceWorkshopTab.Production);
            }
        }

        /// <summary>
        /// Returns right after Remove, so the foreach never continues over the modified list. A
        /// produceNum with no row is logged as an error, and nothing happens while the panel is
        /// hidden.
        /// </summary>
        private void RemoveProductionItem(uint produceNum)
        {
            if (UIManager.Instance.IsShow(UIType.DeviceWorkshop))
            {
                foreach (UIProductionPropItem item in mProductionPropItemList)
                {
                    if (produceNum == item.ProduceNum)
                    {
                        Destroy(item.gameObject);
                        mProductionPropItemList.Remove(item);
                        mProductionGrid.repositionNow = true;
                        return;
                    }
                }

                Output.Error(string.Format(
                    "UIDeviceWorkshop.RemoveProductionItem(), " +
                    "produceNum={0} is error", produceNum));
            }
        }

        /// <summary>
        /// Cancel reply: clears the wait popup and refreshes the outside production info. When the
        /// panel is shown, it also removes the row and re-evaluates the empty-queue tip.
        /// </summary>
        public void CancelProducePropBack(uint produceNum)
        {
            PopupManager.Instance.HidePopup(PopupType.Wait);

            SetProductionPropInfo();

            if (UIManager.Instance.IsShow(UIType.DeviceWorkshop))
            {
                RemoveProductionItem(produceNum);

                SetProduceTips();
            }
        }

        /// <summary>
        /// Only the wait popup is cleared here; row contents change through UpdateProductionItem or
        /// the later success callbacks.
        /// </summary>
        public void QuickenProducePropSuccess()
        {
            PopupManager.Instance.HidePopup(PopupType.Wait);
        }

        /// <summary>
        /// Tells the matching row that its waiting entry has started producing; while the panel is
        /// shown, an unknown produceNum is logged as an error.
        /// </summary>
        public void BeginWaitQueueProduce(uint produceNum)
        {
            SetProductionPropInfo();

            if (UIManager.Instance.IsShow(UIType.DeviceWorkshop))
            {
                foreach (UIProductionPropItem item in mProductionPropItemList)
                {
                    if (produceNum == item.ProduceNum)
                    {
                        item.WaitingProducePropBegin();
                        return;
                    }
                }

                Output.Error(string.Format(
                    "UIDeviceWorkshop.BeginWaitQueueProduce(), " +
                    "produceNum={0} is error", produceNum));
            }
        }

        /// <summary>
        /// Same row removal and tip update as the cancel path, without touching the wait popup.
        /// </summary>
        public void ProducePropSuccess(uint produceNum)
        {
            SetProductionPropInfo();

            if (UIManager.Instance.IsShow(UIType.DeviceWorkshop))
            {
                RemoveProductionItem(produceNum);

                SetProduceTips();
            }
        }

        /// <summary>
        /// Updates the owned count on the first creation row whose ItemID matches; other rows are
        /// left alone.
        /// </summary>
        public void OwnGoodsChanged(uint itemID)
        {
            if (UIManager.Instance.IsShow(UIType.DeviceWorkshop))
            {
                foreach (UIPropCreateInfoItem item in mPropCreateInfoItemList)
                {
                    if (itemID == item.ItemID)
                    {
                        item.SetOwnPropCount();
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// The tip sprite is visible exactly when the player's produce list is empty.
        /// </summary>
        private void SetProduceTips()
        {
            bool flag = RoleQueuesData.Instance.ProducePropListIsEmpty();

            mProduceTipsSprite.gameObject.SetActive(flag);
        }

        /// <summary>
        /// A resource change can alter both the workshop upgrade marks and whether each prop can be
        /// produced, so both are re-evaluated.
        /// </summary>
        private void OwnResChanged()
        {
            if (UIManager.Instance.IsShow(UIType.DeviceWorkshop))
            {
                SetIsSatisfyConditionUpgrade();
                ProducePropConditionChanged();
            }
        }

        private void CmdCenterLvlChanged()
        {
            if (UIManager.Instance.IsShow(UIType.DeviceWorkshop))
            {
                SetIsSatisfyConditionUpgrade();
            }
        }

        /// <summary>
        /// After each row re-evaluates whether its production is open, the table is flagged for
        /// layout so the rows are re-positioned.
        /// </summary>
        private void VIPLvlChanged()
        {
            if (UIManager.Instance.IsShow(UIType.DeviceWorkshop))
            {
                foreach (UIPropCreateInfoItem item in mPropCreateInfoItemList)
                {
                    item.SetIsOpenProduce();
                }

                mCreateTable.repositionNow = true;
            }
        }

        /// <summary>
        /// Public entry for skill book changes; reuses the same per-row condition refresh as
        /// resource changes.
        /// </summary>
        public void SkillBookChanged()
        {
            if (UIManager.Instance.IsShow(UIType.DeviceWorkshop))
            {
                ProducePropConditionChanged();
            }
        }

        private void ProducePropConditionChanged()
        {
            foreach (UIPropCreateInfoItem item in mPropCreateInfoItemList)
            {
                item.OwnConditionChanged();
            }
        }

        /// <summary>
        /// The main UI production info is always refreshed. The workshop production sign on the
        /// base building is refreshed only when the current scene is the Base scene.
        /// </summary>
        private void SetProductionPropInfo()
        {
            UIManager.Instance.MainUI.SetCreatePropInfo();

            if (SceneManager.Instance.CurrSceneType == SceneType.Base)
            {
                BaseBuildingManager.Instance.RefreshDeviceWorkshopProductionSign
                    ();
            }
        }

        #endregion
    }
}
