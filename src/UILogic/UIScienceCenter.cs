/*
 * Drives the science center panel, which has a building section (level, requirements, upgrade
 * progress) and a research grid of science items. Show pulls data from RoleBuildsData,
 * RoleSciencesData and RoleQueuesData, fills the grid, applies queued research, sorts the items
 * and then fills the building section. Button clicks send upgrade, cancel and speed-up requests
 * through NetworkClient behind a Wait popup. Server replies come back through EventManager
 * callbacks and the public Back/Success methods, several of which hide that popup and refresh the
 * widgets. Upgrade progress counts down locally, with a per-minute timer while more than an hour
 * remains and a per-second timer after that.
 */
using System.Collections.Generic;
using Common;
using Config;
using Data;
using Logic;
using Scene;
using System;
using Network;
using UnityEngine;

namespace UILogic
{
    public class UIScienceCenter : UIBase
    {
        #region 界面控件
        public UISlider mUpgradeSurplusTimeSlider;
        public UIButton mCloseButton;
        public UIButtonEx mUpgradeButton;
        public UIButton mCancelUpgradeButton;
        public UIButton mQuickenUpgradeButton;
        public UIButton mBuildButton;
        public UILabel mLvlLabel;
        public UILabel mNameLabel;
        public UILabel mSketchLabel;
        public UILabel mUpgradeTimeLabel;
        public UILabel mUpgradeSurplusTimeLabel;
        public UISprite mIconSprite;

        public ScienceResearchGrid mGridScript;
        public UIToggleEx mBuildTabToggle;
        public UIToggleEx mResearchTabToggle;
        public UISprite mBuildContentSprite;
        public UISprite mResearchContentSprite;

        public BuildingGroundGO mReqResGroundGO;
        public BuildingUpdateRequireGO mResReqGO;
        #endregion

        #region 建筑
        /// <summary>
        /// Cached from the current level info by FillBuildConfigData and replaced with the new
        /// level's ID by BuildUpSuccess; mResReqGO uses it to look up the requirements.
        /// </summary>
        private uint mBuildingID;
        /// <summary>
        /// Level 0 means the center is not built yet, which swaps the upgrade, cancel and speed-up
        /// widgets for the build button.
        /// </summary>
        private uint mLvl;
        private int mReqCmdCenterLvl;

        private uint mReqIron;
        private uint mReqHeavyOil;
        private uint mReqNickel;

        /// <summary>
        /// Remaining and total upgrade time in seconds, reduced by the timers' deltaSeconds; both
        /// are zeroed when idle, and a total of zero or less makes the time label show the
        /// configured upgrade time instead.
        /// </summary>
        long mUpgradeSurplusTime;
        long mUpgradeSumTime;
        #endregion

        /// <summary>
        /// Set when a requirement or resource change arrives while the panel is hidden; Show then
        /// reruns those checks and clears it.
        /// </summary>
        private bool mDataChanged;

        /// <summary>
        /// Added to each non-queued item's ScienceType to form its sort name (type 5 becomes
        /// "035"), so those names follow the 000, 001, ... given to queued items.
        /// </summary>
        private const uint cScienceSortOffset = 30;

        #region 初始化

        public override void CheckWidgets()
        {

        }

        public override void Init()
        {

        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(mCloseButton.gameObject).onClick = OnClickClose;
            UIEventListenerEx.Get(mUpgradeButton.gameObject).onClick = OnClickUpgrade;
            UIEventListenerEx.Get(mCancelUpgradeButton.gameObject).onClick = OnClickCancelUpgrade;
            UIEventListenerEx.Get(mQuickenUpgradeButton.gameObject).onClick = OnClickQuicken;
            UIEventListenerEx.Get(mBuildButton.gameObject).onClick = OnClickBuild;
            UIEventListenerEx.Get(mResearchTabToggle.gameObject).onClick = OnClickResearchTab;
        }

        public override void Reset()
        {

        }

        public override void RegisterEvent()
        {
            // The building replies, VIP level, command center level, owned resources and
            // upgrade-time changes are all routed here; the condition handlers defer their work
            // through mDataChanged while the panel is hidden.
            EventManager.Instance.AddUpBuildBack(EBuildingIndex.ScienceCenter, UpgradeBack);
            EventManager.Instance.AddCancelUpBuildBack(EBuildingIndex.ScienceCenter, CancelUpgradeBack);
            EventManager.Instance.AddVIPLvlChanged(ResearchReqTimeChange);
            EventManager.Instance.AddCmdCenterLvlChanged(CmdCenterLvlChanged);
            EventManager.Instance.AddOwnResChanged(OwnResChanged);
            EventManager.Instance.AddUpdateUpgradeTimeChanged(UpdateUpdrade);
        }

        #endregion

        #region 显示与数据填充

        public override void Show()
        {
            base.Show();

            // Order matters: the grid must be filled before queue entries can be matched to items
            // by ID, and both must happen before SortScienceItem names items by queue position.
            FillResearchData();
            FillUpQueueData();

            SortScienceItem();

            FillBuildData();
            mReqResGroundGO.SetBuildingFullLvlTips(EBuildingIndex.ScienceCenter);

            // Reruns the checks that were skipped while the panel was hidden, then clears the
            // flag.
            if (mDataChanged)
            {
                CmdCenterLvlChanged();
                OwnResChanged();
                UpdateUpScienceReq();

                mDataChanged = false;
            }

            // Each opening starts the research list at its top.
            mGridScript.ScrollToEdge(EListEdge.Top, 0);
        }

        private void OnClickClose(GameObject go)
        {
            Global.ShowUpPowerGotoUI();
        }

        private void OnClickUpgrade(GameObject go)
        {
            AskUpBuilding();
        }

        private void OnClickCancelUpgrade(GameObject go)
        {
            // The cancel request goes out only from PopupComfirmCancel, after the player confirms.
            Global.ComfirmCancelUpgrade(PopupComfirmCancel);
        }

        private void OnClickQuicken(GameObject go)
        {
            SpeedPopupTips();
        }

        private void SpeedPopupTips()
        {
            // The speed popup receives the building's full and remaining upgrade time and calls
            // SendSpeedMsg with the player's choice.
            BuildData data = RoleBuildsData.Instance.GetBuildData(EBuildingIndex.ScienceCenter);
            SpeedInfo info = new SpeedInfo();
            info.type = SpeedType.Building_Speed;
            info.totalTime = data.AllTime;
            info.currentTime = data.SurplusTime;
            PopupManager.Instance.SpeedPopup.OpenShowType(info, SendSpeedMsg);
        }

        private void SendSpeedMsg(SpeedInfo info)
        {
            PopupManager.Instance.HidePopup(PopupType.Speed);
            // Paying with gold reuses the same request as the plain speed-up confirmation;
            // otherwise the chosen item and its count are sent for the building's cell.
            if (info.goldSpeed)
            {
                PopupComfirmQuickenUp(null);
            }
            else
            {
                BuildData buildData = RoleBuildsData.Instance.GetBuildData(EBuildingIndex.ScienceCenter);
                NetworkClient.Instance.SendMsgBuildingUpQuickenByItem(buildData.CellID, 0u, info.itemId, info.itemCount);//加速消耗道具
            }
        }

        private void OnClickBuild(GameObject go)
        {
            AskUpBuilding();
        }

        private void OnClickResearchTab(GameObject go)
        {
            mGridScript.ScrollToEdge(EListEdge.Top, 0.01f);
        }

        private void PopupComfirmCancel(GameObject go)
        {
            PopupManager.Instance.HidePopup(PopupType.TwoButton);

            BuildData data = RoleBuildsData.Instance.GetBuildData(EBuildingIndex.ScienceCenter);
            // The upgrade may have ended while the dialog was open; with nothing in progress, no
            // request is sent and no Wait popup appears.
            if (data.State == BuildState.BuildState_Idle)
            {
                return;
            }

            NetworkClient.Instance.SendMsgBuildingUpCancel(data.CellID, 0u, data.Id);
            //进入等待服务器返回的状态
            PopupManager.Instance.ShowPopup(PopupType.Wait);
        }

        private void PopupComfirmQuickenUp(GameObject go)
        {
            PopupManager.Instance.HidePopup(PopupType.TwoButton);

            BuildData data = RoleBuildsData.Instance.GetBuildData(EBuildingIndex.ScienceCenter);
            if (data.State == BuildState.BuildState_Idle)
            {
                return;
            }

            //进入等待服务器返回的状态
            PopupManager.Instance.ShowPopup(PopupType.Wait);

            NetworkClient.Instance.SendMsgBuildingUpQuicken(data.CellID, 0u);
        }

        public void ShowTab(EScienceCenterTab tab)
        {
            // The panel is shown first, then the tab state is set; a tab value other than Build or
            // Research leaves the toggles as they were.
            UIManager.Instance.ShowUI(UIType.ScienceCenter);

            switch (tab)
            {
                case EScienceCenterTab.Build:
                    SetTabSelectedState(true, false);
                    break;
                case EScienceCenterTab.Research:
                    SetTabSelectedState(false, true);
                    break;
            }
        }

        /// <summary>
        /// Each tab's toggle and content sprite are kept in step, so one content area is visible
        /// for either handled tab.
        /// </summary>
        private void SetTabSelectedState(bool build, bool research)
        {
            mBuildTabToggle.value = build;
            mResearchTabToggle.value = research;

            mBuildContentSprite.gameObject.SetActive(build);
            mResearchContentSprite.gameObject.SetActive(research);
        }
        #endregion

        private void AskUpBuilding()
        {
            // When Global.BuildingCanBuild refuses, no Wait popup is shown and nothing is sent.
            if (!Global.BuildingCanBuild(EBuildingIndex.ScienceCenter))
            {
                return;
            }

            // UpgradeBack hides this popup when the start reply arrives.
            PopupManager.Instance.ShowPopup(PopupType.Wait);

            //升级建筑：要先拿地块和当前建筑ID给服务器
            BuildData data = RoleBuildsData.Instance.GetBuildData(EBuildingIndex.ScienceCenter);
            NetworkClient.Instance.SendMsgBuildingUp(data.CellID, 0u, data.Id);
        }

        #region 建筑数据

        /// <summary>
        /// Passes the building's live state and times on, so an upgrade already running is shown
        /// with its real progress.
        /// </summary>
        public void FillBuildData()
        {
            BuildData data = RoleBuildsData.Instance.GetBuildData(EBuildingIndex.ScienceCenter);
            FillBuildConfigData(data.State, data.SurplusTime, data.AllTime);
        }

        private void FillBuildConfigData(BuildState state, long surplusTime, long allTime)
        {
            // Caches the current level's ID, level and requirements before the labels and buttons
            // are set from them.
            BuildingLvlInfo lvlInfo = RoleBuildsData.Instance.GetBuildLvlInfo(EBuildingIndex.ScienceCenter);

            mBuildingID = lvlInfo.ID;
            mLvl = lvlInfo.UpgradedLevel;
            mReqCmdCenterLvl = lvlInfo.ReqCenterLevel;
            mReqIron = lvlInfo.ReqIron;
            mReqHeavyOil = lvlInfo.ReqOil;
            mReqNickel = lvlInfo.ReqLead;

            mUpgradeSurplusTime = surplusTime;
            mUpgradeSumTime = allTime;

            mLvlLabel.text = string.Format("{0}Lv.{1}", lvlInfo.Name, lvlInfo.UpgradedLevel);
            mIconSprite.spriteName = ConfigManager.Instance.BuildingSumConfig.GetInfo(6).icon;
            mNameLabel.text = lvlInfo.Name;
            mSketchLabel.text = lvlInfo.desc;

            // mResReqGO is set up for this building ID before SetIsSatisfyConditionUpgrade asks it
            // whether resources suffice.
            mResReqGO.Init(mBuildingID);
            // With no upgrade running, the label shows the configured time after
            // RoleSciencesData.GetBuildingUpAddTime adjusts it; otherwise it shows the running
            // upgrade's total.
            if (mUpgradeSumTime <= 0)
            {
                mUpgradeTimeLabel.text = Global.ToFormatTime(RoleSciencesData.Instance.GetBuildingUpAddTime((float)lvlInfo.UpgradeTime));
            }
            else
            {
                mUpgradeTimeLabel.text = Global.ToFormatTime(mUpgradeSumTime);
            }
            SetIsSatisfyConditionUpgrade();

            // Idle stops both countdown timers and LevelUp starts one; any other state is logged
            // and leaves buttons and timers untouched.
            switch (state)
            {
                case BuildState.BuildState_Idle:
                    SetIdleInfo();
                    break;

                case BuildState.BuildState_LevelUp:
                    SetUpgradeInfo();
                    break;

                default:
                    Output.Error(string.Format("UIScienceCenter.FillConfigData(), state={0} is error", state));
                    break;
            }
        }

        /// <summary>
        /// 经验食用道具，升级时间变更
        /// </summary>
        public void UpdateUpdrade()
        {

            // Rewrites only the time label, using the same rule as FillBuildConfigData, and does
            // nothing when there is no level info.
            BuildingLvlInfo lvlInfo = RoleBuildsData.Instance.GetBuildLvlInfo(EBuildingIndex.ScienceCenter);
            if (lvlInfo == null)
                return;

            if (mUpgradeSumTime <= 0)
            {
                mUpgradeTimeLabel.text = Global.ToFormatTime(RoleSciencesData.Instance.GetBuildingUpAddTime((float)lvlInfo.UpgradeTime));
            }
            else
            {
                mUpgradeTimeLabel.text = Global.ToFormatTime(mUpgradeSumTime);
            }
        }
        #endregion

        #region 建筑的升级进度

        /// <summary>
        /// Runs on the long timer while more than 3600 s remain. Example: with 3650 s left, a 60 s
        /// tick leaves 3590, so this timer is killed and the one-second timer takes over for the
        /// last hour.
        /// </summary>
        private void UpdateUpgradeProgressByMinute(int deltaSeconds)
        {
            // Clamped at zero so a late tick never shows negative time.
            mUpgradeSurplusTime -= deltaSeconds;
            if (mUpgradeSurplusTime < 0)
            {
                mUpgradeSurplusTime = 0;
            }

            //剩余时间小于一个小时，改用1秒的循环计时
            if (mUpgradeSurplusTime <= 3600)
            {
                TimerManager.Instance.KillTimer(UpdateUpgradeProgressByMinute);
                TimerManager.Instance.CreateTimer(UpdateUpgradeProgressBySecond, 0.1f, 1f);
            }

            SetUpgradeProgress();
        }

        /// <summary>
        /// Stops itself once the countdown reaches zero, leaving the label and slider at zero.
        /// </summary>
        private void UpdateUpgradeProgressBySecond(int deltaSeconds)
        {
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

        private void SetUpgradeProgress()
        {
            mUpgradeSurplusTimeLabel.text = Global.ToFormatTime(mUpgradeSurplusTime);
            // The slider fill comes from Global.SurplusTimeToPercent, comparing remaining time
            // with total time.
            mUpgradeSurplusTimeSlider.value = Global.SurplusTimeToPercent(mUpgradeSurplusTime, mUpgradeSumTime);
        }
        #endregion

        #region 根据状态设置界面控件

        private void SetIsSatisfyConditionUpgrade()
        {
            // Refreshes the requirement display for the cached building ID and enables the upgrade
            // button only when mResReqGO reports enough resources.
            mResReqGO.UpdateRes(mBuildingID);

            SetUpgradeButtonEnabled(mResReqGO.IsResEnough());
        }

        public void SetUpgradeButtonEnabled(bool flag)
        {
            mUpgradeButton.isEnabled = flag;
        }

        /// <summary>
        /// At level 0 only the build button is offered, and the slider appears only while
        /// construction runs. Otherwise the upgrade button is shown either alone or hidden, with
        /// cancel, speed-up and the slider shown in its place, as upgradeButtonIsActive decides.
        /// </summary>
        private void SetUpgradeWidgetsState(bool upgradeButtonIsActive)
        {
            //没有建造，且没有已经建造
            if (mLvl <= 0)
            {
                BuildData data = RoleBuildsData.Instance.GetBuildData(EBuildingIndex.ScienceCenter);
                if (data.State == BuildState.BuildState_Idle)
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
                mUpgradeSurplusTimeSlider.gameObject.SetActive(!upgradeButtonIsActive);
                mUpgradeButton.gameObject.SetActive(upgradeButtonIsActive);
                mCancelUpgradeButton.gameObject.SetActive(!upgradeButtonIsActive);
                mQuickenUpgradeButton.gameObject.SetActive(!upgradeButtonIsActive);
                mBuildButton.gameObject.SetActive(false);
            }

        }

        private void SetIdleInfo()
        {
            // Zeroing the total makes the time-label rule fall back to the configured upgrade
            // time.
            mUpgradeSurplusTime = 0;
            mUpgradeSumTime = 0;

            SetUpgradeWidgetsState(true);

            //两种定时器只能取其一
            TimerManager.Instance.KillTimer(UpdateUpgradeProgressByMinute);
            TimerManager.Instance.KillTimer(UpdateUpgradeProgressBySecond);
        }

        private void SetUpgradeInfo()
        {
            SetUpgradeWidgetsState(false);

            // Matches the switch in UpdateUpgradeProgressByMinute: 7200 s remaining starts the 60
            // s timer, while 900 s starts the 1 s timer.
            if (mUpgradeSurplusTime > 3600)
            {
                TimerManager.Instance.CreateTimer(UpdateUpgradeProgressByMinute, 60f, 60f);
            }
            else
            {
                TimerManager.Instance.CreateTimer(UpdateUpgradeProgressBySecond, 0.1f, 1f);
            }

            // Draws the current progress at once instead of waiting for the first tick.
            SetUpgradeProgress();
        }
        #endregion

        #region 接收服务器的返回

        public void UpgradeBack(uint cellID)
        {
            BuildData data = RoleBuildsData.Instance.GetBuildData(EBuildingIndex.ScienceCenter);
            {
                // Takes the new remaining and total time from RoleBuildsData, and the label shows
                // the total.
                mUpgradeSurplusTime = data.SurplusTime;
                mUpgradeSumTime = data.AllTime;

                mUpgradeTimeLabel.text = Global.ToFormatTime(data.AllTime);
            }
            SetUpgradeInfo();

            //建造时隐藏
            if (mLvl <= 0)
            {
                // SetUpgradeInfo shows the build button whenever the level is 0, so during the
                // first construction it is hidden again here.
                mBuildButton.gameObject.SetActive(false);
            }

            PopupManager.Instance.HidePopup(PopupType.Wait);
        }

        public void CancelUpgradeBack()
        {
            // Returns to the idle layout and stops both timers, then restores the time label,
            // which SetIdleInfo itself does not touch.
            SetIdleInfo();
            PopupManager.Instance.HidePopup(PopupType.Wait);

            ResetUpgradeTime();
        }

        public void BuildUpSuccess(uint cellID, uint newID)
        {
            // Only cell 6 is handled; upgrades reported for other cells are ignored here.
            if (cellID == 6)
            {
                // Level data is read from the building level config by the new ID. Every dependent
                // view is then refreshed: requirements, idle layout, science unlocks, science
                // requirements and research times.
                BuildingLvlInfo lvlInfo = ConfigManager.Instance.BuildingLvlConfig.GetInfo(newID);
                mBuildingID = newID;
                mLvl = lvlInfo.UpgradedLevel;
                mReqCmdCenterLvl = lvlInfo.ReqCenterLevel;
                mReqIron = lvlInfo.ReqIron;
                mReqHeavyOil = lvlInfo.ReqOil;
                mReqNickel = lvlInfo.ReqLead;


                mLvlLabel.text = string.Format("{0}Lv.{1}", lvlInfo.Name, lvlInfo.UpgradedLevel);
                mSketchLabel.text = lvlInfo.desc;
                mUpgradeTimeLabel.text = Global.ToFormatTime(RoleSciencesData.Instance.GetBuildingUpAddTime((float)lvlInfo.UpgradeTime));

                SetIsSatisfyConditionUpgrade();
                SetIdleInfo();
                UpdateScienceOpenCondition();
                UpdateUpScienceReq();

                ResearchReqTimeChange();

                // Level 1 means the first construction just finished, so the main UI opens its
                // science shortcut.
                if (mLvl == 1)
                {
                    UIManager.Instance.MainUI.OpenScienceShortcut();
                }

                mReqResGroundGO.SetBuildingFullLvlTips(EBuildingIndex.ScienceCenter);

                ResetUpgradeTime();
            }
        }
        #endregion

        #region 条件改变

        /// <summary>
        /// This handler and the next two update only while the panel is visible; otherwise they set
        /// mDataChanged so that Show redoes the work.
        /// </summary>
        private void CmdCenterLvlChanged()
        {
            if (UIManager.Instance.IsShow(UIType.ScienceCenter))
            {
                SetIsSatisfyConditionUpgrade();
            }
            else
            {
                mDataChanged = true;
            }
        }

        private void OwnResChanged()
        {
            if (UIManager.Instance.IsShow(UIType.ScienceCenter))
            {
                SetIsSatisfyConditionUpgrade();
                UpdateUpScienceReq();

            }
            else
            {
                mDataChanged = true;
            }

        }

        public void UpdateUpScienceReq()
        {
            if (UIManager.Instance.IsShow(UIType.ScienceCenter))
            {
                // Each research item rechecks its own upgrade conditions.
                for (int i = 0; i < mGridScript.ItemList.Count; i ++ )
                {
                    var script = mGridScript.ItemList[i];
                    script.SetIsSatisfyConditionUp();
                }
            }
            else
            {
                mDataChanged = true;
            }
        }
        #endregion

        #region 研究科技数据

        private void FillResearchData()
        {
            List<uint> list = RoleSciencesData.Instance.GetScienceList();

            var config = ConfigManager.Instance.UIItemPrefabConfig.GetInfo();
            mGridScript.InitItemPrefabPath(config.ResearchItem);


            // The loop indexes ItemList up to list.Count - 1, so ExpandCreateItem must leave at
            // least that many items; each item gets the science ID at its position.
            mGridScript.ExpandCreateItem(list.Count);
            for (int i = 0; i < list.Count; ++i)
            {
                uint id = list[i];
                UIResearchItem script = mGridScript.ItemList[i];
                script.FillData(id);
            }

            mGridScript.RepositionList();
        }

        /// <summary>
        /// Linear search by ID that returns false when no item matches; FillUpQueueData ignores the
        /// result, while BeginWaitQueueResearch logs a miss.
        /// </summary>
        private bool SetUpQueueInfo(ScienceQueueData data)
        {
            for (int i = 0; i < mGridScript.ItemList.Count; ++i)
            {
                UIResearchItem script = mGridScript.ItemList[i];
                if (data.Id == script.ID)
                {
                    script.SetUpQueueData(data);
                    return true;
                }
            }

            return false;
        }

        private void FillUpQueueData()
        {
            List<ScienceQueueData> list = RoleQueuesData.Instance.GetScienceList();
            foreach (ScienceQueueData data in list)
            {
                SetUpQueueInfo(data);
            }
            // Refreshes the research indicators once, after all queue entries are applied.
            SetResearchScienceInfo();
        }

        public void BeginWaitQueueResearch(ScienceQueueData data)
        {
            // The main UI and the base building sign are refreshed even while this panel is
            // hidden; the grid item is updated only while the panel is shown.
            SetResearchScienceInfo();
            if (UIManager.Instance.IsShow(UIType.ScienceCenter))
            {
                if (SetUpQueueInfo(data))
                {
                    return;
                }
                Common.Output.Error(string.Format("UIScienceCenter.BeginWaitQueueResearch(), data.Id={0} is error", data.Id));
            }
        }

        public void ScienceUpBack(ScienceQueueData data)
        {
            PopupManager.Instance.HidePopup(PopupType.Wait);
            SetResearchScienceInfo();
            if (UIManager.Instance.IsShow(UIType.ScienceCenter))
            {
                for (int i = 0; i < mGridScript.ItemList.Count; ++i)
                {
                    UIResearchItem script = mGridScript.ItemList[i];
                    if (data.Id == script.ID)
                    {
                        script.UpBack(data);
                        return;
                    }
                }
                Common.Output.Error(string.Format("UIScienceCenter.ScienceUpBack(), data.Id={0} is error", data.Id));
            }
        }

        public void ScienceCancelUpBack(uint id)
        {
            PopupManager.Instance.HidePopup(PopupType.Wait);
            SetResearchScienceInfo();
            // Unlike the other reply handlers, this one searches the grid whether or not the panel
            // is shown.
            for (int i = 0; i < mGridScript.ItemList.Count; ++i)
            {
                UIResearchItem script = mGridScript.ItemList[i];
                if (id == script.ID)
                {
                    script.CancelUpBack();
                    return;
                }
            }
            Common.Output.Error(string.Format("UIScienceCenter.ScienceCancelUpBack(), id={0} is error", id));
        }

        public void ScienceQuickenSuccess(uint scienceID)
        {
            PopupManager.Instance.HidePopup(PopupType.Wait);
        }

        public void ScienceUpSuccess(uint oldID, uint newID)
        {
            SetResearchScienceInfo();
            if (UIManager.Instance.IsShow(UIType.ScienceCenter))
            {
                for (int i = 0; i < mGridScript.ItemList.Count; ++i)
                {
                    UIResearchItem script = mGridScript.ItemList[i];
                    // The item is matched by its old ID and then given the new one.
                    if (oldID == script.ID)
                    {
                        script.UpgradeSuccess(newID);
                        return;
                    }
                }
                Common.Output.Error(string.Format("UIScienceCenter.ScienceUpSuccess(), oldID={0} is error", oldID));
            }
        }

        /// <summary>
        /// Walks items in grid order and stops at the first whose open level is above the center's
        /// level, so later items are skipped. Every unlocked item is marked only when items are
        /// ordered by ascending open level.
        /// </summary>
        private void UpdateScienceOpenCondition()
        {
            uint lvl = RoleBuildsData.Instance.GetBuildLvl(EBuildingIndex.ScienceCenter);
            for (int i = 0; i < mGridScript.ItemList.Count; ++i)
            {
                UIResearchItem script = mGridScript.ItemList[i];
                if (lvl >= script.ScienceOpenLvl)
                {
                    script.SetIsSatisfyScienceCenterLvl();
                }
                else
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Queued items are named 000, 001, ... in queue order, and every other item is named
        /// ScienceType plus cScienceSortOffset. The d3 format zero-pads the names, so string order
        /// matches numeric order up to 999.
        /// </summary>
        public void SortScienceItem()
        {
            uint sortIndex = 0;
            List<UIResearchItem> list = new List<UIResearchItem>();
            List<ScienceQueueData> queueList = RoleQueuesData.Instance.GetScienceList();
            foreach (ScienceQueueData data in queueList)
            {
                for (int j = 0; j < mGridScript.ItemList.Count; ++j)
                {
                    UIResearchItem script = mGridScript.ItemList[j];
                    if (data.Id == script.ID)
                    {
                        script.name = sortIndex++.ToString("d3");
                        list.Add(script);
                        break;
                    }
                }
            }

            for (int i = 0; i < mGridScript.ItemList.Count; ++i)
            {
                UIResearchItem script = mGridScript.ItemList[i];
                // Items already named by queue position keep that name; the Count check skips the
                // search when nothing is queued.
                if ((list.Count > 0) && list.Contains(script))
                {
                    continue;
                }

                script.name = (script.ScienceType + cScienceSortOffset).ToString("d3");
            }

            mGridScript.RepositionList();
        }
        #endregion

        private void SetResearchScienceInfo()
        {
            UIManager.Instance.MainUI.SetResearchScienceInfo();

            // The main UI is refreshed every time, but the science center's production sign is
            // refreshed only in the base scene.
            if (SceneManager.Instance.CurrSceneType == SceneType.Base)
            {
                BaseBuildingManager.Instance.RefreshScienceCenterProductionSign();
            }
        }

        public uint GetScienceLvlSum()
        {
            uint lvlSum = 0;
            //服务器下发信息时有概率无法加载出科技，此时重新加载
            if (mGridScript.ItemList.Count <= 0)
            {
                FillResearchData();
            }
            for (int i = 0; i < mGridScript.ItemList.Count; i++)
            {
                UIResearchItem script = mGridScript.ItemList[i];
                // Only items whose IsFightType is 1 count. Example: three such items at levels 2,
                // 3 and 0 give 5.
                if (!script.IsFightType.Equals(1u))
                    continue;
                lvlSum += script.CurLvl;
            }
            return lvlSum;
        }
        public uint GetScienceCanUpHighestSum()
        {
            uint lvl = RoleBuildsData.Instance.GetBuildLvl(EBuildingIndex.ScienceCenter);
            uint num = 0;
            for (int i = 0; i < mGridScript.ItemList.Count; i++)
            {
                UIResearchItem script = mGridScript.ItemList[i];
                if (!script.IsFightType.Equals(1u))
                    continue;
                num++;
            }
            // Center level times the number of such items, so level 5 with 4 items gives 20. This
            // method does not refill an empty grid, so in that case it returns 0.
            return Convert.ToUInt32((lvl * num));
        }

        /// <summary>
        /// Runs on VIP level changes; each item recomputes its research time.
        /// </summary>
        private void ResearchReqTimeChange()
        {
            for (int i = 0; i < mGridScript.ItemList.Count; ++i)
            {
                UIResearchItem script = mGridScript.ItemList[i];
                script.ResearchReqTimeChange();
            }
        }

        /// <summary>
        /// Sets the time label to the current level's configured upgrade time after the research
        /// adjustment.
        /// </summary>
        private void ResetUpgradeTime()
        {
            BuildingLvlInfo lvlInfo = RoleBuildsData.Instance.GetBuildLvlInfo(EBuildingIndex.ScienceCenter);
            mUpgradeTimeLabel.text = Global.ToFormatTime(RoleSciencesData.Instance.GetBuildingUpAddTime((float)lvlInfo.UpgradeTime));
        }
    }
}
