/*
 * Runs the tank factory screen, which serves both tank factories and the refit factory through a
 * static current-building index plus a factory config ID. The entry points Show, ShowTankFact,
 * ShowRefitTab and ShowIdleTankFact set that index. FillBuildData, FillProduceData and
 * FillProductionData then load building, config and queue data into three panels: the build panel,
 * the table of producible tanks and the production queue grid. Network and event callbacks later
 * update these panels in place, most of them first checking that the screen is shown and that the
 * reported cell or factory is the current one. The upgrade countdown runs on local timers: a
 * per-minute timer while more than an hour remains, then a per-second timer until zero.
 */
using UnityEngine;
using Data;
using Network;
using Common;
using Config;
using Scene;
using Logic;
using LuaScript;
using Message;

namespace UILogic
{
    /// <summary>
    /// 生产坦克界面
    /// </summary>
    public class UIProduceTanks : UIBase
    {
        public GameObject NewbieHighlightBuild;
        public GameObject NewbieClickBuild;
        public GameObject NewbieHighlightClose;
        public GameObject NewbieClickClose;

        public UIButton mCloseButton;
        public UISprite mIconSprite;
        public UILabel mLvlLabel;
        public UILabel mNameLabel;
        public UILabel mSketchLabel;
        public UILabel mUpgradeTimeLabel;
        public UISlider mUpgradeSurplusTimeSlider;
        public UILabel mUpgradeSurplusTimeLabel;

        public UIButton mCancelUpgradeButton;
        public UIButton mQuickenUpgradeButton;
        public UIButtonEx mUpgradeButton;
        public UIButton mBuildButton;

        public UIToggleEx mBuildToggle;
        public UIToggleEx mProduceToggle;
        public UIToggleEx mProductionToggle;

        public UISprite mBuildContentSprite;
        public UISprite mProduceContentSprite;
        public UISprite mProductionContentSprite;

        public UISprite mProduceTipsSprite;
        public UIButton mGotoProduceButton;

        public UILabel mProduceStrTabLabel;
        public UILabel mProduceStrHighLightLabel;
        public UILabel mRefitStrTabLabel;
        public UILabel mRefitStrHighLightLabel;

        /// <summary>
        /// mResReqGo is initialised and refreshed with mBuildingID, and its IsResEnough result
        /// decides whether the upgrade button is enabled; mReqResGroundGO gets the full-level tip
        /// for the current building.
        /// </summary>
        public BuildingGroundGO mReqResGroundGO;
        public BuildingUpdateRequireGO mResReqGo;

        /// <summary>
        /// The produce table holds one pooled item per config entry of the current mode; the
        /// production grid holds one pooled item per queued job of the current building.
        /// </summary>
        public TankProduceInfoTable mProduceTableScript;
        public ProductionTankGrid mProductionGridScript;

        // 坦克工厂/改造工厂的建筑配置ID
        private const uint TankFactID = 7u;
        /// <summary>
        /// Both tank factories share TankFactID, so mCurFactID only separates tank-factory mode
        /// from refit mode; which tank factory is shown comes from sCurBuildingIndex.
        /// </summary>
        private const uint RefitFactID = 8u;
        // 工厂的格子ID
        private const uint TankFact1CellID = 7u;
        /// <summary>
        /// BuildUpSuccess matches reported cells against these constants, while other callbacks
        /// compare cell IDs with (uint)sCurBuildingIndex, so those checks only succeed when the
        /// enum's numeric value equals the cell ID.
        /// </summary>
        private const uint TankFact2CellID = 8u;
        private const uint RefitFactCellID = 9u;

        /// <summary>
        /// Zero means the building is not built yet: SetUpgradeWidgetsState then shows only the
        /// build button.
        /// </summary>
        private uint mLvl;                      // 当前等级
        private int mReqCmdCenterLvl;           // 需要的指挥中心等级
        private uint mReqIron;                  // 需要的钢铁
        private uint mReqHeavyOil;              // 需要的石油
        private uint mReqNickel;                // 需要的镍矿
        /// <summary>
        /// Counted down locally by the upgrade timers between server updates; mUpgradeSumTime is
        /// the slider's total and is zero while idle, which makes the time labels fall back to the
        /// configured upgrade time.
        /// </summary>
        private long mUpgradeSurplusTime;       // 升级剩余时间
        private long mUpgradeSumTime;           // 升级总时间

        /// <summary>
        /// Both flags are set back to true on every Show, so only the first click on the produce or
        /// production tab after opening collapses the items or scrolls to the top; later clicks
        /// keep the scroll position.
        /// </summary>
        private bool mTankInfoScrollToTop = true;
        private bool mProductionTankScrollToTop = true;

        // 临时变量，当显示该界面时，指向当前（坦克）工厂
        public static EBuildingIndex sCurBuildingIndex = EBuildingIndex.Null;
        private uint mCurFactID = 0;
        /// <summary>
        /// Level-config ID of the current building, passed to mResReqGo and replaced with the new
        /// ID in BuildUpSuccess.
        /// </summary>
        private uint mBuildingID = 0;

        #region function
        /// <summary>
        /// 用来显示手引
        /// </summary>
        /// <returns></returns>
        public System.Collections.Generic.List<UITankProduceInfoItem> GetTankProduceItemList()
        {
            return mProduceTableScript.ItemList;
        }

        public override void CheckWidgets()
        {
        }

        #region override function
        public override void Init()
        {
            // Gives the produce table its item prefab path; FillProduceData later calls
            // ExpandCreateItem on this same table.
            UIItemPrefabInfo info = ConfigManager.Instance.UIItemPrefabConfig.GetInfo();
            mProduceTableScript.InitItemPrefabPath(info.TankProduceInfoItem);
        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(mCloseButton.gameObject).onClick = OnClickClose;
            UIEventListenerEx.Get(mCancelUpgradeButton.gameObject).onClick = OnClickCancel;
            UIEventListenerEx.Get(mQuickenUpgradeButton.gameObject).onClick = OnClickQuicken;
            // Upgrade and Build both go to AskUpBuilding; SetUpgradeWidgetsState makes only one of
            // the two visible at a time.
            UIEventListenerEx.Get(mUpgradeButton.gameObject).onClick = OnClickUpgrade;
            UIEventListenerEx.Get(mBuildButton.gameObject).onClick = OnClickBuild;
            UIEventListenerEx.Get(mGotoProduceButton.gameObject).onClick = OnClickGotoProduce;

            // These handlers only do the first-click collapse or scroll; they do not call
            // SetTabSelectedState, and the build toggle gets no handler here.
            UIEventListenerEx.Get(mProduceToggle.gameObject).onClick = OnClickProduceTab;
            UIEventListenerEx.Get(mProductionToggle.gameObject).onClick = OnClickProductionTab;

            // Refreshes the upgrade-time label whenever the upgrade-time event fires.
            EventManager.Instance.AddUpdateUpgradeTimeChanged(UpdateUpdrade);
        }

        public override void Reset()
        {
        }

        public override void RegisterEvent()
        {
            // 升级建造回调
            EventManager.Instance.AddUpBuildBack(EBuildingIndex.TankFact1, UpgradeBack);
            // UpgradeBack filters by cell ID, but CancelUpgradeBack takes no cell and resets
            // whatever building is current.
            EventManager.Instance.AddUpBuildBack(EBuildingIndex.TankFact2, UpgradeBack);
            EventManager.Instance.AddUpBuildBack(EBuildingIndex.RefitFactory, UpgradeBack);
            // 取消升级回调
            EventManager.Instance.AddCancelUpBuildBack(EBuildingIndex.TankFact1, CancelUpgradeBack);
            EventManager.Instance.AddCancelUpBuildBack(EBuildingIndex.TankFact2, CancelUpgradeBack);
            EventManager.Instance.AddCancelUpBuildBack(EBuildingIndex.RefitFactory, CancelUpgradeBack);

            // VIP等级改变
            EventManager.Instance.AddVIPLvlChanged(VIPLvlChanged);
            // 拥有的资源改变
            EventManager.Instance.AddOwnResChanged(OwnResChanged);
            // 指挥中心等级改变
            EventManager.Instance.AddCmdCenterLvlChanged(CmdCenterLvlChanged);
        }

        public override void Show()
        {
            // No building chosen yet, since neither ShowTankFact nor ShowRefitTab has run: default
            // to tank factory 1 and fill every panel here.
            if (sCurBuildingIndex == EBuildingIndex.Null)
            {
                sCurBuildingIndex = EBuildingIndex.TankFact1;
                mCurFactID = TankFactID;

                SetRefitFactBuildState();
                SetProduceOrRefitTabWord();

                FillBuildData();
                FillProduceData();
                FillProductionData();

                base.Show();

                // A first opening always lands on the build tab.
                SelectTab(ETankFactTab.Build);
            }
            else
            {
                // The index is already set, either by the ShowTankFact or ShowRefitTab that led
                // here or by an earlier opening. Panels are not refilled on this branch, so they
                // keep what the last fill produced; only tab visibility and wording are refreshed.
                SetRefitFactBuildState();
                SetProduceOrRefitTabWord();

                base.Show();
            }

            // Runs on both branches, so the full-level tip always matches the current building.
            mReqResGroundGO.SetBuildingFullLvlTips(sCurBuildingIndex);

            // Resets the first-click flags, then collapses the produce items and scrolls the
            // production grid to the top using the intro animation length.
            mTankInfoScrollToTop = true;
            mProductionTankScrollToTop = true;
            ShrinkAllItem();
            mProductionGridScript.ScrollToEdge(EListEdge.Top, InAnimationLength);
        }

        public override void Hide()
        {
            // Scrolls with zero duration and returns to the build tab, so the next opening starts
            // at the top on the build tab.
            mProduceTableScript.ScrollToEdge(EListEdge.Top, 0f);
            mProductionGridScript.ScrollToEdge(EListEdge.Top, 0f);
            SelectTab(ETankFactTab.Build);
            base.Hide();
        }
        #endregion // override function

        #region event
        private void OnClickClose(GameObject go)
        {
            // Closing goes through Global.ShowUpPowerGotoUI instead of hiding this UI directly.
            Global.ShowUpPowerGotoUI();
        }

        private void OnClickCancel(GameObject go)
        {
            // Only asks for confirmation; PopupComfirmCancel sends the cancel request once the
            // user confirms.
            Global.ComfirmCancelUpgrade(PopupComfirmCancel);
        }

        private void OnClickQuicken(GameObject go)
        {
            SpeedPopupTips();
        }

        private void SpeedPopupTips()
        {
            // The popup gets total and remaining time from role build data, not the locally
            // counted mUpgradeSurplusTime.
            BuildData data = RoleBuildsData.Instance.GetBuildData(sCurBuildingIndex);
            SpeedInfo info = new SpeedInfo();
            info.type = SpeedType.Building_Speed;
            info.totalTime = data.AllTime;
            info.currentTime = data.SurplusTime;
            PopupManager.Instance.SpeedPopup.OpenShowType(info, SendSpeedMsg);
        }

        private void SendSpeedMsg(SpeedInfo info)
        {
            PopupManager.Instance.HidePopup(PopupType.Speed);
            // A gold speed-up takes the same path as a confirmed quicken, passing a null sender;
            // otherwise the chosen item ID and count are sent for the building's cell.
            if (info.goldSpeed)
            {
                PopupComfirmQuickenUp(null);
            }
            else
            {
                BuildData data = RoleBuildsData.Instance.GetBuildData(sCurBuildingIndex);
                NetworkClient.Instance.SendMsgBuildingUpQuickenByItem(data.CellID, 0, info.itemId, info.itemCount);
            }
        }

        private void OnClickUpgrade(GameObject go)
        {
            AskUpBuilding();
        }

        private void OnClickBuild(GameObject go)
        {
            AskUpBuilding();
        }

        private void OnClickGotoProduce(GameObject go)
        {
            SetTabSelectedState(false, true, false);
        }

        private void OnClickProduceTab(GameObject go)
        {
            // Collapses the items only on the first produce-tab click since the last Show.
            if (mTankInfoScrollToTop)
            {
                mTankInfoScrollToTop = false;
                ShrinkAllItem();
            }
        }

        private void OnClickProductionTab(GameObject go)
        {
            if (mProductionTankScrollToTop)
            {
                mProductionTankScrollToTop = false;
                mProductionGridScript.ScrollToEdge(EListEdge.Top, 0f);
            }
        }

        private void PopupComfirmCancel(GameObject go)
        {
            PopupManager.Instance.HidePopup(PopupType.TwoButton);
            BuildData buildData = RoleBuildsData.Instance.GetBuildData(sCurBuildingIndex);
            // If the building has gone idle by the time the user confirms, nothing is sent and no
            // wait popup appears.
            if (buildData.State == BuildState.BuildState_Idle)
            {
                return;
            }
            // The wait popup shown next is closed in CancelUpgradeBack.
            NetworkClient.Instance.SendMsgBuildingUpCancel(buildData.CellID, 0, buildData.Id);
            PopupManager.Instance.ShowPopup(PopupType.Wait);
        }

        private void PopupComfirmQuickenUp(GameObject go)
        {
            PopupManager.Instance.HidePopup(PopupType.TwoButton);
            BuildData buildData = RoleBuildsData.Instance.GetBuildData(sCurBuildingIndex);
            // Same idle guard as the cancel path; here the wait popup is shown before the request
            // is sent.
            if (buildData.State == BuildState.BuildState_Idle)
            {
                return;
            }
            PopupManager.Instance.ShowPopup(PopupType.Wait);
            NetworkClient.Instance.SendMsgBuildingUpQuicken(buildData.CellID, 0);
        }

        /// <summary>
        /// 刷新生产界面每个item
        /// </summary>
        public void RefreshAllProduceInfoItem()
        {
            var itemList = mProduceTableScript.ItemList;
            // Null entries in the list are skipped.
            for (int i = 0; i < itemList.Count; i++)
            {
                UITankProduceInfoItem item = itemList[i];
                if (item != null)
                {
                    item.RefreshItem();
                }
            }
        }

        /// <summary>
        /// 将所有的坦克信息条目都收缩起来
        /// </summary>
        private void ShrinkAllItem()
        {
            // Collapses every item, then repositions the table for the new item sizes, then
            // animates back to the top.
            for (int i = 0; i < mProduceTableScript.ItemList.Count; ++i)
            {
                UITankProduceInfoItem item = mProduceTableScript.ItemList[i];
                item.ShrinkItem();
            }
            mProduceTableScript.RepositionList();
            mProduceTableScript.ScrollToEdge(EListEdge.Top, InAnimationLength);
        }
        #endregion // event

        // 显示坦克工厂生产界面
        public void ShowIdleTankFact()
        {
            // Picks a tank factory through GetIdleTankFact and always opens it on the produce tab.
            EBuildingIndex fact = GetIdleTankFact();
            ShowTankFact(fact, ETankFactTab.Produce);
        }

        // 显示坦克工厂1生产界面
        public void ShowFact1Tab(uint tab)
        {
            // Overload for callers that pass the tab as a number; the cast is unchecked, so a
            // value outside the enum makes SelectTab change nothing.
            ShowFact1Tab((ETankFactTab)tab);
        }

        // 显示坦克工厂1生产界面
        public void ShowFact1Tab(ETankFactTab tab)
        {
            ShowTankFact(EBuildingIndex.TankFact1, tab);
        }

        // 显示坦克工厂2生产界面
        public void ShowFact2Tab(ETankFactTab tab)
        {
            ShowTankFact(EBuildingIndex.TankFact2, tab);
        }

        private void ShowTankFact(EBuildingIndex buildingIndex, ETankFactTab tab)
        {
            // When the screen is already open the building is not switched, only the tab. A call
            // for factory 2 while factory 1 is shown therefore selects the tab on factory 1.
            if (!UIManager.Instance.IsShow(UIType.ProduceTanks))
            {
                sCurBuildingIndex = buildingIndex;
                mCurFactID = TankFactID;

                FillBuildData();
                FillProduceData();
                FillProductionData();

                UIManager.Instance.ShowUI(UIType.ProduceTanks);
            }

            SelectTab(tab);
        }

        // 显示改造工厂生产界面
        public void ShowRefitTab(ETankFactTab tab)
        {
            // Unlike ShowTankFact, ShowUI runs before the fills here; the index and mCurFactID are
            // already set, so Show takes its non-Null branch in refit mode and the panels are
            // filled afterwards.
            if (!UIManager.Instance.IsShow(UIType.ProduceTanks))
            {
                sCurBuildingIndex = EBuildingIndex.RefitFactory;
                mCurFactID = RefitFactID;

                UIManager.Instance.ShowUI(UIType.ProduceTanks);

                FillBuildData();
                FillProduceData();
                FillProductionData();
            }

            SelectTab(tab);
        }

        // 设置改造工厂建设状态
        private void SetRefitFactBuildState()
        {
            // Tank factories always show both tabs; for the refit factory the tabs appear only
            // once its level is nonzero.
            if (mCurFactID == TankFactID)
            {
                mProduceToggle.gameObject.SetActive(true);
                mProductionToggle.gameObject.SetActive(true);
            }
            else
            {
                bool refitFactIsBuilding = RoleBuildsData.Instance.GetBuildLvl(EBuildingIndex.RefitFactory) != 0;
                mProduceToggle.gameObject.SetActive(refitFactIsBuilding);
                mProductionToggle.gameObject.SetActive(refitFactIsBuilding);
            }
        }

        // 设置生产页签文字/改造页签文字
        private void SetProduceOrRefitTabWord()
        {
            // Tank-factory mode shows the produce wording on the tab, and refit mode shows the
            // refit wording.
            bool factState = mCurFactID == TankFactID ? true : false;
            mProduceStrTabLabel.gameObject.SetActive(factState);
            mProduceStrHighLightLabel.gameObject.SetActive(factState);

            mRefitStrTabLabel.gameObject.SetActive(!factState);
            mRefitStrHighLightLabel.gameObject.SetActive(!factState);
        }

        /// <summary>
        /// 选择到指定的Tab
        /// </summary>
        /// <param name="tab"></param>
        private void SelectTab(ETankFactTab tab)
        {
            // Values other than the three cases leave the tabs as they are.
            switch (tab)
            {
                case ETankFactTab.Build:
                    {
                        SetTabSelectedState(true, false, false);
                    }
                    break;
                case ETankFactTab.Produce:
                    {
                        SetTabSelectedState(false, true, false);
                    }
                    break;
                case ETankFactTab.Production:
                    {
                        SetTabSelectedState(false, false, true);
                    }
                    break;
            }
        }

        /// <summary>
        /// 设置标签选中状态
        /// </summary>
        /// <param name="build"></param>
        /// <param name="produce"></param>
        /// <param name="production"></param>
        private void SetTabSelectedState(bool build, bool produce, bool production)
        {
            // Each toggle value and its content panel are set from the same flag, so the flags
            // passed decide exactly which panels are visible.
            mBuildToggle.value = build;
            mBuildContentSprite.gameObject.SetActive(build);

            mProduceToggle.value = produce;
            mProduceContentSprite.gameObject.SetActive(produce);

            mProductionToggle.value = production;
            mProductionContentSprite.gameObject.SetActive(production);
        }

        private void FillBuildData()
        {
            // Level info supplies what the next level needs; build data supplies state, cell, ID
            // and times.
            BuildingLvlInfo info = RoleBuildsData.Instance.GetBuildLvlInfo(sCurBuildingIndex);
            BuildData data = RoleBuildsData.Instance.GetBuildData(sCurBuildingIndex);

            mLvl = info.UpgradedLevel;
            mReqCmdCenterLvl = (int)info.ReqCenterLevel;
            // 升级/建造需要的资源
            mReqIron = info.ReqIron;
            mReqHeavyOil = info.ReqOil;
            mReqNickel = info.ReqLead;
            mUpgradeSurplusTime = data.SurplusTime;
            // While upgrading, the total time from build data is used as given; while idle the
            // science adjustment is applied. For an idle building SetIdleInfo below resets the
            // value to zero anyway.
            mUpgradeSumTime = (data.State != BuildState.BuildState_Idle) ? data.AllTime : RoleSciencesData.Instance.GetBuildingUpAddTime(data.AllTime);

            mLvlLabel.text = string.Format("{0}Lv.{1}", info.Name, info.UpgradedLevel);
            mIconSprite.spriteName = ConfigManager.Instance.BuildingSumConfig.GetInfo(mCurFactID).icon;
            mNameLabel.text = info.Name;
            mSketchLabel.text = info.desc;
            mBuildingID = data.Id;
            mResReqGo.Init(mBuildingID);
            // A total of zero or less, as for an idle building, makes the label show the
            // configured upgrade time with the science adjustment instead.
            if (mUpgradeSumTime <= 0)
            {
                mUpgradeTimeLabel.text = Global.ToFormatTime(RoleSciencesData.Instance.GetBuildingUpAddTime(info.UpgradeTime));
            }
            else
            {
                mUpgradeTimeLabel.text = Global.ToFormatTime(mUpgradeSumTime);
            }

            // Must follow mResReqGo.Init above, because the resource check reads the requirements
            // for mBuildingID.
            SetIsSatisfyConditionUpgrade();

            // Only the idle and level-up states are handled; any other state logs an error and
            // leaves the upgrade widgets and timers as they were.
            switch (data.State)
            {
                case BuildState.BuildState_Idle:
                    {
                        SetIdleInfo();
                    }
                    break;
                case BuildState.BuildState_LevelUp:
                    {
                        SetUpgradeInfo();
                    }
                    break;
                default:
                    {
                        Output.Error(string.Format("UIProduceTanks.FillBuildData(), buildData.State={0} is error", data.State));
                        return;
                    }
            }
        }

        /// <summary>
        /// 更新升级时间
        /// </summary>
        private void UpdateUpdrade()
        {
            // Ignored until the screen has a current building, and skipped when no level info is
            // found.
            if (sCurBuildingIndex == EBuildingIndex.Null)
            {
                return;
            }
            BuildingLvlInfo info = RoleBuildsData.Instance.GetBuildLvlInfo(sCurBuildingIndex);
            if (info == null)
            {
                return;
            }
            // 升级所需的时间
            if (mUpgradeSumTime <= 0)
            {
                mUpgradeTimeLabel.text = Global.ToFormatTime(RoleSciencesData.Instance.GetBuildingUpAddTime(info.UpgradeTime));
            }
            else
            {
                mUpgradeTimeLabel.text = Global.ToFormatTime(mUpgradeSumTime);
            }
        }

        private void FillProduceItemData(int itemIndex, uint tankID)
        {
            // Items are filled by position, so itemIndex has to stay below the count given to
            // ExpandCreateItem.
            ETankFactIndex factIndex = GetConvertFactIndex();
            UITankProduceInfoItem item = mProduceTableScript.ItemList[itemIndex];
            item.InitAutoCenterItem(mProduceTableScript.ScrollView, mProduceTableScript.Table.padding.y);
            item.FillConfigData(factIndex, tankID);
            // Removes guide panel components from the item's two newbie highlight objects.
            Global.DeleteNormalGuidePanelComponent(item.NewbieHighlightItem);
            Global.DeleteNormalGuidePanelComponent(item.NewbieHighlightProduce);
        }

        private void FillProduceData()
        {
            // 获得配置表的Key值
            UIItemPrefabInfo info = ConfigManager.Instance.UIItemPrefabConfig.GetInfo();
            // Tank factories list the produce config and the refit factory lists the refit config;
            // both fill the same pooled items in dictionary key order.
            if (mCurFactID == TankFactID)
            {
                var list = ConfigManager.Instance.TankProduceConfig.GetInfoDict();
                // The pool is sized from the entry count and hidden before the entries are filled
                // from index 0.
                mProduceTableScript.ExpandCreateItem(list.Count);
                mProduceTableScript.HideAllItem();
                int index = 0;
                foreach (var tankID in list.Keys)
                {
                    FillProduceItemData(index++, tankID);
                }
            }
            else
            {
                var list = ConfigManager.Instance.TankRefitConfig.GetInfoDict();
                mProduceTableScript.ExpandCreateItem(list.Count);
                mProduceTableScript.HideAllItem();
                int index = 0;
                foreach (var tankID in list.Keys)
                {
                    FillProduceItemData(index++, tankID);
                }
            }

            mProduceTableScript.RepositionList();
            // Produce-button dragging is set again after every fill, based on newbie-guide
            // progress.
            SetProduceButtonEnabled();
        }


        private void FillProductionData()
        {
            // Only the list for the current building is fetched, so at most one of the three is
            // non-null and count is that list's length; with a Null index count stays 0 and the
            // grid is left hidden.
            System.Collections.Generic.List<ProductionTankData> productionList1 = null;
            System.Collections.Generic.List<ProductionTankData> productionList2 = null;
            System.Collections.Generic.List<ProductionTankData> refitList = null;
            int count = 0;
            if (sCurBuildingIndex == EBuildingIndex.TankFact1)
            {
                productionList1 = RoleQueuesData.Instance.GetProductionList1();
                count = count + productionList1.Count;
            }
            if (sCurBuildingIndex == EBuildingIndex.TankFact2)
            {
                productionList2 = RoleQueuesData.Instance.GetProductionList2();
                count = count + productionList2.Count;
            }
            if (sCurBuildingIndex == EBuildingIndex.RefitFactory)
            {
                refitList = RoleQueuesData.Instance.GetRefitList();
                count = count + refitList.Count;
            }

            UIItemPrefabInfo info = ConfigManager.Instance.UIItemPrefabConfig.GetInfo();
            // The prefab path is set on every fill, before any items are created.
            mProductionGridScript.InitItemPrefabPath(info.ProductionTankItem);
            mProductionGridScript.ExpandCreateItem(count);
            mProductionGridScript.HideAllItem();
            if (count > 0)
            {
                int index = 0;
                System.Collections.Generic.List<UIProductionTankItem> list = mProductionGridScript.ItemList;
                ETankFactIndex factIndex = GetConvertFactIndex();
                if (productionList1 != null)
                {
                    foreach (ProductionTankData pd in productionList1)
                    {
                        // Grid items are filled in queue order and named after the queue entry ID.
                        UIProductionTankItem item = list[index++];
                        item.name = "ProductionTankItem" + pd.QData.Id;
                        item.FillData(factIndex, pd.QData);
                    }
                }
                if (productionList2 != null)
                {
                    foreach (ProductionTankData pd in productionList2)
                    {
                        UIProductionTankItem item = list[index++];
                        item.gameObject.name = "ProductionTankItem" + pd.QData.Id;
                        item.FillData(factIndex, pd.QData); 
                    }
                }
                if (refitList != null)
                {
                    foreach (ProductionTankData pd in refitList)
                    {
                        UIProductionTankItem item = list[index++];
                        item.gameObject.name = "ProductionTankItem" + pd.QData.Id;
                        item.FillData(factIndex, pd.QData); 
                    }
                }
                mProductionGridScript.RepositionList();
            }

            // The tip and the main UI summary are refreshed even when the queue is empty.
            SetProduceTips();
            SetProductionTankInfo();
        }

        private ETankFactIndex GetConvertFactIndex()
        {
            // Any index other than the two tank factories, Null included, maps to RefitFact.
            ETankFactIndex factIndex = ETankFactIndex.InitValue;
            switch (sCurBuildingIndex)
            {
                case EBuildingIndex.TankFact1:
                    {
                        factIndex = ETankFactIndex.Fact1;
                    }
                    break;
                case EBuildingIndex.TankFact2:
                    {
                        factIndex = ETankFactIndex.Fact2;
                    }
                    break;
                default:
                    {
                        factIndex = ETankFactIndex.RefitFact;
                    }
                    break;
            }
            return factIndex;
        }

        private void SetProduceTips()
        {
            ETankFactIndex factIndex = GetConvertFactIndex();

            // The tip is shown when no item in the production grid belongs to the current factory.
            bool flag = true;
            System.Collections.Generic.List<UIProductionTankItem> itemList = mProductionGridScript.ItemList;
            foreach (UIProductionTankItem item in itemList)
            {
                if (factIndex == item.FactIndex)
                {
                    flag = false;
                    break;
                }
            }
            mProduceTipsSprite.gameObject.SetActive(flag);
        }

        private void SetProductionTankInfo()
        {
            // Keeps the main UI summary in step with queue changes, and in the base scene also the
            // production signs on the factory buildings.
            UIManager.Instance.MainUI.SetProductionTankInfo();
            if (SceneManager.Instance.CurrSceneType == SceneType.Base)
            {
                BaseBuildingManager.Instance.RefreshTankFactoryProductionSign();
            }
        }

        // 请求升级改建筑
        private void AskUpBuilding()
        {
            // Global.BuildingCanBuild decides whether the request goes out; if it refuses, no wait
            // popup is shown.
            if (!Global.BuildingCanBuild(sCurBuildingIndex))
            {
                return;
            }
            PopupManager.Instance.ShowPopup(PopupType.Wait);
            BuildData buildData = RoleBuildsData.Instance.GetBuildData(sCurBuildingIndex);
            // The wait popup is closed in UpgradeBack once the matching cell replies.
            NetworkClient.Instance.SendMsgBuildingUp(buildData.CellID, 0, buildData.Id);
        }

        ///-----------------------升级时间处理-------Begin--------
        // 更新等级进度，每分钟更新一次
        private void UpdateUpgradeProgressByMinute(int deltaSeconds)
        {
            // Example, taking cSecondsPerHour as 3600: with 3700 s left and a 60 s tick, one tick
            // leaves 3640 s; the next leaves 3580 s, which is within the hour, so the minute timer
            // is killed and a one-second timer takes over.
            mUpgradeSurplusTime -= deltaSeconds;
            if (mUpgradeSurplusTime < 0)
            {
                mUpgradeSurplusTime = 0;
            }
            if (mUpgradeSurplusTime <= TimeConst.cSecondsPerHour)
            {
                // 取消按分钟来计时
                TimerManager.Instance.KillTimer(UpdateUpgradeProgressByMinute);
                TimerManager.Instance.CreateTimer(UpdateUpgradeProgressBySecond, 0.1f, 1.0f);
            }
            SetUpgradeProgress();
        }

        ///-----------------------升级时间处理-------Begin--------
        // 更新等级进度，每秒更新一次
        private void UpdateUpgradeProgressBySecond(int deltaSeconds)
        {
            // Remaining time is clamped at zero. Reaching zero kills this timer but leaves the
            // widgets in upgrade mode; SetIdleInfo runs only from FillBuildData and the callbacks.
            mUpgradeSurplusTime -= deltaSeconds;
            if (mUpgradeSurplusTime < 0)
            {
                mUpgradeSurplusTime = 0;
            }
            if (mUpgradeSurplusTime <= 0)
            {
                mUpgradeSurplusTime = 0;
                TimerManager.Instance.KillTimer(UpdateUpgradeProgressBySecond);
            }
            SetUpgradeProgress();
        }

        // 设置等级进度Ui
        private void SetUpgradeProgress()
        {
            mUpgradeSurplusTimeLabel.text = Global.ToFormatTime(mUpgradeSurplusTime);
            // The slider shows the remaining time against mUpgradeSumTime, so both values have to
            // come from the same upgrade.
            mUpgradeSurplusTimeSlider.value = Global.SurplusTimeToPercent(mUpgradeSurplusTime, mUpgradeSumTime);
        }
        ///-----------------------升级时间处理-------End--------

        //-----------资源满足处理-------Start--------
        // 资源是否满足当前等级的需求，需要判断升级按钮是否置灰
        private void SetIsSatisfyConditionUpgrade()
        {
            // Refreshes the requirement list for mBuildingID, then enables the upgrade button only
            // if mResReqGo reports enough resources.
            mResReqGo.UpdateRes(mBuildingID);
            SetUpgradeButtonEnabled(mResReqGo.IsResEnough());
        }

        // 根据是否满足当前等级的升级需求，设置置灰
        private void SetUpgradeButtonEnabled(bool flag)
        {
            mUpgradeButton.isEnabled = flag;
        }
        //-----------资源满足处理--------End--------

        // 设置升级按钮状态
        private void SetUpgradeWidgetsState(bool upgradeButtonIsActive)
        {
            // Not built yet: only the build button is shown, plus the slider while construction is
            // running.
            if (mLvl <= 0)
            {
                BuildData buildData = RoleBuildsData.Instance.GetBuildData(sCurBuildingIndex);
                if (buildData.State == BuildState.BuildState_Idle)
                {
                    mUpgradeSurplusTimeSlider.gameObject.SetActive(false);
                }
                else
                {
                    mUpgradeSurplusTimeSlider.gameObject.SetActive(true);
                }

                mUpgradeButton.gameObject.SetActive(false);
                mCancelUpgradeButton.gameObject.SetActive(false);
                mQuickenUpgradeButton.gameObject.SetActive(false);
                mBuildButton.gameObject.SetActive(true);
            }
            else
            {
                // Built: the upgrade button when idle, or the slider with cancel and quicken while
                // upgrading.
                mUpgradeSurplusTimeSlider.gameObject.SetActive(!upgradeButtonIsActive);
                mUpgradeButton.gameObject.SetActive(upgradeButtonIsActive);
                mCancelUpgradeButton.gameObject.SetActive(!upgradeButtonIsActive);
                mQuickenUpgradeButton.gameObject.SetActive(!upgradeButtonIsActive);
                mBuildButton.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// 设置空闲状态信息
        /// </summary>
        private void SetIdleInfo()
        {
            // Zeroes both times and kills both timers, since either timer may be running depending
            // on how much time was left.
            mUpgradeSurplusTime = 0;
            mUpgradeSumTime = 0;
            SetUpgradeWidgetsState(true);
            TimerManager.Instance.KillTimer(UpdateUpgradeProgressByMinute);
            TimerManager.Instance.KillTimer(UpdateUpgradeProgressBySecond);
        }

        // 设置升级时间信息
        private void SetUpgradeInfo()
        {
            SetUpgradeWidgetsState(false);
            // 创建定时器
            if (mUpgradeSurplusTime > TimeConst.cSecondsPerHour)
            {
                // 超过1个小时，就按分钟来计时
                TimerManager.Instance.CreateTimer(UpdateUpgradeProgressByMinute, 60.0f, 60.0f);
            }
            else
            {
                TimerManager.Instance.CreateTimer(UpdateUpgradeProgressBySecond, 0.1f, 1.0f);
            }
            SetUpgradeProgress();
        }

        //--------callback-----Begin------
        // 升级建造回调
        private void UpgradeBack(uint cellID)
        {
            // Handled only while the screen is shown and the reported cell is the current
            // building.
            if (UIManager.Instance.IsShow(UIType.ProduceTanks))
            {
                if (cellID == (uint)sCurBuildingIndex)
                {
                    PopupManager.Instance.HidePopup(PopupType.Wait);
                    BuildData buildData = RoleBuildsData.Instance.GetBuildData(sCurBuildingIndex);
                    mUpgradeSurplusTime = buildData.SurplusTime;
                    // The total time is taken from build data as it stands, without the science
                    // adjustment that FillBuildData applies to an idle building.
                    mUpgradeSumTime = buildData.AllTime;
                    mUpgradeTimeLabel.text = Global.ToFormatTime(buildData.AllTime);
                    SetUpgradeInfo();
                    // For a first construction the build button is hidden as soon as the start
                    // reply arrives.
                    if (mLvl <= 0)
                    {
                        mBuildButton.gameObject.SetActive(false);
                    }
                }
            }
        }

        // 取消升级回调
        private void CancelUpgradeBack()
        {
            // No cell filter: any factory's cancel reply resets the current building's widgets
            // while the screen is shown.
            if (UIManager.Instance.IsShow(UIType.ProduceTanks))
            {
                SetIdleInfo();
                PopupManager.Instance.HidePopup(PopupType.Wait);
                ResetUpgradeTime();
            }
        }

        // 升级建造回调
        public void BuildUpSuccess(uint cellID, uint newID)
        {
            // Cell IDs here are compared with the constants, not with the enum.
            bool flagFact1 = (cellID == TankFact1CellID);
            bool flagFact2 = (cellID == TankFact2CellID);
            bool flagRefit = (cellID == RefitFactCellID);
            if (flagFact1)
            {
                CallLuaMethod.Instance.TankFact1UpSuccess();
            }
            // mLvl and mBuildingID are updated only for the building the screen points to, even
            // when the screen is closed.
            if (flagFact1 || flagFact2 || flagRefit)
            {
                BuildingLvlInfo info = ConfigManager.Instance.BuildingLvlConfig.GetInfo(newID);
                if (cellID == (uint)sCurBuildingIndex)
                {
                    mLvl = info.UpgradedLevel;
                    mBuildingID = newID;
                }

                if (flagFact1 || flagFact2)
                {
                    // A tank factory that reaches level 1 opens the main UI's tank factory
                    // shortcut, whether or not this screen is open.
                    if (info.UpgradedLevel == 1)
                    {
                        UIManager.Instance.MainUI.OpenTankFactShortcut();
                    }
                }
                if (UIManager.Instance.IsShow(UIType.ProduceTanks))
                {
                    if (cellID == (uint)sCurBuildingIndex)
                    {
                        // The refit factory reaching level 1 reveals its produce and production
                        // tabs.
                        if (flagRefit && mLvl == 1)
                        {
                            SetRefitFactBuildState();
                        }
                        // 升级所需的指挥中心等级
                        mReqCmdCenterLvl = (int)info.ReqCenterLevel;
                        // 升级所需的资源
                        mReqIron = info.ReqIron;
                        mReqHeavyOil = info.ReqOil;
                        mReqNickel = info.ReqLead;
                        mLvlLabel.text = string.Format("{0}Lv.{1}", info.Name, info.UpgradedLevel);
                        mSketchLabel.text = info.desc;
                        // 升级所需的时间
                        mUpgradeTimeLabel.text = Global.ToFormatTime(RoleSciencesData.Instance.GetBuildingUpAddTime(info.UpgradeTime));

                        // 是否达到建造等级的需求
                        SetIsSatisfyConditionUpgrade();
                        // After a level-up the building is idle again, so timers stop and the
                        // upgrade button comes back.
                        SetIdleInfo();

                        // Each produce item refreshes against the new factory level.
                        foreach (var item in mProduceTableScript.ItemList)
                        {
                            item.TankFactLvlUpdate();
                        }

                        mReqResGroundGO.SetBuildingFullLvlTips(sCurBuildingIndex);

                        ResetUpgradeTime();
                    }
                }
            }
        }

        // 生产坦克回调
        public void ProduceTankBack(uint cellID)
        {
            // The wait popup is closed even when the screen is hidden or shows another factory.
            PopupManager.Instance.HidePopup(PopupType.Wait);
            if (UIManager.Instance.IsShow(UIType.ProduceTanks))
            {
                if (cellID == (uint)sCurBuildingIndex)
                {
                    // A successful produce request switches to the production tab and rebuilds the
                    // queue grid.
                    SetTabSelectedState(false, false, true);
                    SetProduceTips();
                    FillProductionData();
                }
            }
            SetProductionTankInfo();
        }

        // 队列生产坦克
        public void BeginWaitQueueProduce(uint produceNum)
        {
            if (UIManager.Instance.IsShow(UIType.ProduceTanks))
            {
                // Only runs in tank-factory mode; the first item with a matching queue number is
                // started, and the main UI summary is refreshed either way.
                if (mCurFactID == TankFactID)
                {
                    System.Collections.Generic.List<UIProductionTankItem> list = mProductionGridScript.ItemList;
                    foreach (var item in list)
                    {
                        if (produceNum == item.ProduceNum)
                        {
                            item.WaitingProduceTankBegin();
                            break;
                        }
                    }
                }
            }
            SetProductionTankInfo();
        }

        public void BeginWaitQueueRefit(uint produceNum, long sumTime)
        {
            if (UIManager.Instance.IsShow(UIType.ProduceTanks))
            {
                // Refit counterpart of BeginWaitQueueProduce; it passes the total time to the item
                // and refreshes only the base-scene signs, not the main UI summary.
                if (mCurFactID == RefitFactID)
                {
                    System.Collections.Generic.List<UIProductionTankItem> list = mProductionGridScript.ItemList;
                    foreach (var item in list)
                    {
                        if (produceNum == item.ProduceNum)
                        {
                            item.WaitingRefitTankBegin(sumTime);
                            break;
                        }
                    }
                }
            }
            if (SceneManager.Instance.CurrSceneType == SceneType.Base)
            {
                BaseBuildingManager.Instance.RefreshTankFactoryProductionSign();
            }
        }

        // 生产坦克成功（添加到坦克列表中）
        public void ProduceTankSuccess(uint produceNum, EBuildingIndex factBuildingIndex)
        {
            if (UIManager.Instance.IsShow(UIType.ProduceTanks))
            {
                // Rebuilt only when the finished job belongs to the building on screen.
                if (sCurBuildingIndex == factBuildingIndex)
                {
                    // 这里可能是从改造变为生产，也可能从生产变成改造
                    FillProductionData();
                    SetProduceTips();
                }
            }
            SetProductionTankInfo();
        }

        // 改造坦克成功（把坦克移到底部重新排队）
        public void RefitTankSuccess(uint produceNum)
        {
            if (UIManager.Instance.IsShow(UIType.ProduceTanks))
            {
                // Checks refit mode through mCurFactID rather than a cell, since there is only one
                // refit factory.
                if (mCurFactID == RefitFactID)
                {
                    FillProductionData();
                    SetProduceTips();
                }
            }
            if (SceneManager.Instance.CurrSceneType == SceneType.Base)
            {
                BaseBuildingManager.Instance.RefreshTankFactoryProductionSign();
            }
        }

        // 请求加速生产坦克回调
        public void QuickenProduceTankSuccess()
        {
            PopupManager.Instance.HidePopup(PopupType.Wait);
        }

        // 取消生产坦克成功
        public void CancelProduceTankBack(uint cellID, uint produceNum)
        {
            PopupManager.Instance.HidePopup(PopupType.Wait);
            if (UIManager.Instance.IsShow(UIType.ProduceTanks))
            {
                // Besides rebuilding the queue, this also resets the upgrade-time label to the
                // configured time.
                if (cellID == (uint)sCurBuildingIndex)
                {
                    FillProductionData();
                    SetProduceTips();
                    ResetUpgradeTime();
                }
            }
            SetProductionTankInfo();
        }

        // CmdCenterLvlChanged
        private void CmdCenterLvlChanged()
        {
            if (UIManager.Instance.IsShow(UIType.ProduceTanks))
            {
                // Refreshes only when Global.BuildingAlreadyOpen accepts the current building.
                if (Global.BuildingAlreadyOpen(sCurBuildingIndex))
                {
                    SetIsSatisfyConditionUpgrade();
                }
            }
        }
        // OwnRes
        private void OwnResChanged()
        {
            if (UIManager.Instance.IsShow(UIType.ProduceTanks))
            {
                if (Global.BuildingAlreadyOpen(sCurBuildingIndex))
                {
                    SetIsSatisfyConditionUpgrade();
                    // Each produce item also re-checks its own resource needs.
                    foreach (var item in mProduceTableScript.ItemList)
                    {
                        item.OwnResChanged();
                    }
                }
            }
        }

        // TankCount
        public void TankCountChanged(uint tankID)
        {
            if (UIManager.Instance.IsShow(UIType.ProduceTanks))
            {
                if (Global.BuildingAlreadyOpen(sCurBuildingIndex))
                {
                    foreach (var item in mProduceTableScript.ItemList)
                    {
                        // In tank-factory mode the loop stops at the first item with this tank ID.
                        // In refit mode it continues, so every item with this ID and every item
                        // that needs this tank as refit input is updated.
                        if (tankID == item.TankID)
                        {
                            item.SetOwnTankCount();
                            if (mCurFactID == TankFactID)
                            {
                                break;
                            }
                        }
                        else if (tankID == item.RefitReqTankID)
                        {
                            item.ReqTankCountChanged();
                        }
                    }
                }
            }
        }

        // VIPLvlChanged
        private void VIPLvlChanged()
        {
            if (UIManager.Instance.IsShow(UIType.ProduceTanks))
            {
                if (Global.BuildingAlreadyOpen(sCurBuildingIndex))
                {
                    // Each item recalculates its production time when the VIP level changes.
                    foreach (var item in mProduceTableScript.ItemList)
                    {
                        item.ProduceReqTimeChanged();
                    }
                }
            }
        }

        //-----------callback--------End-------

        // 获取空闲的工厂
        private EBuildingIndex GetIdleTankFact()
        {
            System.Collections.Generic.List<ProductionTankData> productionList1 = RoleQueuesData.Instance.GetProductionList1();
            System.Collections.Generic.List<ProductionTankData> productionList2 = RoleQueuesData.Instance.GetProductionList2();
            // Example: an empty queue 1 gives factory 1. If queue 1 has 2 jobs, factory 2 is built
            // and queue 2 is empty, the result is factory 2. Otherwise, equal built and busy
            // factory counts give factory 1; if they differ and factory 2 is built, queue sizes 3
            // and 1 give factory 2, while 1 and 3 or a tie give factory 1.
            if (productionList1.Count <= 0)
            {
                // 如果工厂1为空闲状态,使用工厂1
                return EBuildingIndex.TankFact1;
            }
            // Factory 2 counts as built when its level is nonzero.
            bool factBuilding = (RoleBuildsData.Instance.GetBuildLvl(EBuildingIndex.TankFact2) != 0);
            if (factBuilding && productionList2.Count <= 0)
            {
                // 如果工厂2是解锁的并且工厂2为空闲状态,使用工厂2
                return EBuildingIndex.TankFact2;
            }
            // 获得已经建造的工厂数量
            int buildFactCount = RoleBuildsData.Instance.GetBuildTankFactCount();
            // 获得生产队列中的工厂数量
            int busyFactCount = RoleQueuesData.Instance.GetBusyTankFactCount();
            if (buildFactCount == busyFactCount)
            {
                return EBuildingIndex.TankFact1;
            }
            else
            {
                if (factBuilding)
                {
                    // 如果工厂2是解锁的,比较队列1队列2的数量,选择用哪个工厂最优
                    return (productionList1.Count > productionList2.Count) ? EBuildingIndex.TankFact2 : EBuildingIndex.TankFact1;
                }
                else
                {
                    return EBuildingIndex.TankFact1;
                }
            }
        }

        public UITankProduceInfoItem GetTankProduceInfoItem(int index)
        {
            // An out-of-range index logs an error and returns null instead of throwing.
            if (index < 0 || index >= mProduceTableScript.ItemList.Count)
            {
                Output.Error(string.Format("UIProduceTanks.GetTankProduceInfoItem(), index={0} is error", index));
                return null;
            }
            return mProduceTableScript.ItemList[index];
        }

        private void SetProduceButtonEnabled()
        {
            // Dragging on the produce buttons stays disabled until the newbie guide is finished.
            bool flag = RoleBaseData.Instance.NewbieGuideFinish();
            foreach (UITankProduceInfoItem item in mProduceTableScript.ItemList)
            {
                item.SetProduceButtonDragEnabled(flag);
            }
        }

        public void UpdateProductionTankState(EBuildingIndex factBuildingIndex, uint index, QueueData qData)
        {
            // Matches by queue number and refills only the first item found.
            if (UIManager.Instance.IsShow(UIType.ProduceTanks) && sCurBuildingIndex == factBuildingIndex)
            {
                foreach (UIProductionTankItem item in mProductionGridScript.ItemList)
                {
                    if (index == item.ProduceNum)
                    {
                        ETankFactIndex factIndex = GetConvertFactIndex();
                        item.FillData(factIndex, qData);
                        break;
                    }
                }
            }
        }

        public void UpdateRefitTankState(uint index, QueueData qData)
        {
            // Same as UpdateProductionTankState, but always for the refit factory.
            if (UIManager.Instance.IsShow(UIType.ProduceTanks) && sCurBuildingIndex == EBuildingIndex.RefitFactory)
            {
                foreach (UIProductionTankItem item in mProductionGridScript.ItemList)
                {
                    if (index == item.ProduceNum)
                    {
                        ETankFactIndex factIndex = GetConvertFactIndex();
                        item.FillData(factIndex, qData);
                        break;
                    }
                }
            }
        }

        public UIProductionTankItem GetProductionTankItem(int index)
        {
            if (index < 0 || index >= mProductionGridScript.ItemList.Count)
            {
                Output.Error(string.Format("UIProduceTanks.GetProductionTankItem(), index={0} is error", index));
                return null;
            }
            UIProductionTankItem item = mProductionGridScript.ItemList[index];
            // Hidden pooled items count as missing: an in-range index still returns null if its
            // item is inactive.
            if (BitUnity.GetActiveSelf(item.gameObject))
            {
                return item;
            }
            return null;
        }

        // 重置升级时间
        private void ResetUpgradeTime()
        {
            // Shows the science-adjusted configured upgrade time of the current level, replacing
            // any total from an upgrade in progress.
            BuildingLvlInfo info = RoleBuildsData.Instance.GetBuildLvlInfo(sCurBuildingIndex);
            mUpgradeTimeLabel.text = Global.ToFormatTime(RoleSciencesData.Instance.GetBuildingUpAddTime(info.UpgradeTime));
        }
        #endregion // function
    } // class UIProduceTanks
} // namespace UILogic
