/*
 * Drives one shared build/upgrade panel for whichever building the static m_sCurBuildingIndex
 * selects: the amethyst factory or one of two depots. Show reads BuildData and BuildingLvlInfo
 * from RoleBuildsData, fills the labels, and then picks the idle layout or the levelling layout.
 * While an upgrade runs, a local countdown in mUpgradeSurplusTime is driven by TimerManager
 * callbacks. A per-minute timer runs while more than an hour remains, and a per-second timer takes
 * over after that. Button clicks send network requests and raise the Wait popup. EventManager
 * callbacks and the public BuildUpSuccess then refresh the panel when replies arrive.
 */
using UnityEngine;
using Data;
using Network;
using Config;
using Common;
namespace UILogic
{
    public class UICommonBuild : UIBase
    {
        #region Field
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

        public BuildingGroundGO mReqResGroundGO;
        public BuildingUpdateRequireGO mResReqGO;


        /// <summary>
        /// Upgraded level of the current building, where 0 or less means it is not built yet. This
        /// switches the panel between the build button and the upgrade controls.
        /// </summary>
        private uint mLvl;
        private int mReqCmdCenterLvl;
        private uint mReqIron;
        private uint mReqHeavyOil;
        private uint mReqNickel;

        /// <summary>
        /// Remaining upgrade seconds, counted down locally by the timers. mUpgradeSumTime is the
        /// total in seconds and is used as the slider's denominator.
        /// </summary>
        private long mUpgradeSurplusTime;
        private long mUpgradeSumTime;

        private uint mBuildingID;

        /// <summary>
        /// Static, so the selection is shared and survives between shows. ShowAmethystFactory,
        /// ShowDepot1 and ShowDepot2 set it before asking UIManager to show the panel.
        /// </summary>
        private static EBuildingIndex m_sCurBuildingIndex = EBuildingIndex.AmethystFactory;
        public static EBuildingIndex sCurBuildingIndex { get { return m_sCurBuildingIndex; } }

        /// <summary>
        /// Used only to look up the icon in BuildingSumConfig. Both depot slots map to the same
        /// EBuildingID.Depot.
        /// </summary>
        private static EBuildingID sCurBuildingID = EBuildingID.AmethystFactory;
        #endregion

        #region 抽象接口
        public override void CheckWidgets()
        {
        }

        public override void Init()
        {
        }

        /// <summary>
        /// The build and upgrade buttons both go through AskUpBuilding. The building's level
        /// decides which of the two is visible.
        /// </summary>
        public override void BindingEvent()
        {
            UIEventListenerEx.Get(mCloseButton.gameObject).onClick = OnClickClose;
            UIEventListenerEx.Get(mUpgradeButton.gameObject).onClick = OnClickUpgrade;
            UIEventListenerEx.Get(mCancelUpgradeButton.gameObject).onClick = OnClickCancelUpgrade;
            UIEventListenerEx.Get(mQuickenUpgradeButton.gameObject).onClick = OnClickQuicken;
            UIEventListenerEx.Get(mBuildButton.gameObject).onClick = OnClickBuild;
        }

        public override void Reset()
        {
        }

        /// <summary>
        /// The same handlers are registered for all three building indices. UpgradeBack checks its
        /// cellID against the current selection, but CancelUpgradeBack takes no argument and so
        /// reacts to a cancel on any of them while the panel is shown.
        /// </summary>
        public override void RegisterEvent()
        {
            Singleton<EventManager>.Instance.AddUpBuildBack(EBuildingIndex.AmethystFactory, UpgradeBack);//水晶矿
            Singleton<EventManager>.Instance.AddUpBuildBack(EBuildingIndex.Depot1, UpgradeBack);
            Singleton<EventManager>.Instance.AddUpBuildBack(EBuildingIndex.Depot2, UpgradeBack);

            Singleton<EventManager>.Instance.AddCancelUpBuildBack(EBuildingIndex.AmethystFactory, CancelUpgradeBack);
            Singleton<EventManager>.Instance.AddCancelUpBuildBack(EBuildingIndex.Depot1, CancelUpgradeBack);
            Singleton<EventManager>.Instance.AddCancelUpBuildBack(EBuildingIndex.Depot2, CancelUpgradeBack);

            Singleton<EventManager>.Instance.AddOwnResChanged(OwnResChanged);
            Singleton<EventManager>.Instance.AddCmdCenterLvlChanged(CmdCenterLvlChanged);

        }

        /// <summary>
        /// The panel is refilled on every show, because the static selection may have changed since
        /// it was last visible.
        /// </summary>
        public override void Show()
        {
            base.Show();

            FillBuildData();

            mReqResGroundGO.SetBuildingFullLvlTips(m_sCurBuildingIndex);
        }

        /// <summary>
        /// Both timers are killed so the countdown stops while the panel is hidden. The next Show
        /// recomputes the remaining time from BuildData.
        /// </summary>
        public override void Hide()
        {
            base.Hide();

            Singleton<TimerManager>.Instance.KillTimer(UpdateUpgradeProgressByMinute);
            Singleton<TimerManager>.Instance.KillTimer(UpdateUpgradeProgressBySecond);
        }

        #endregion

        #region 按钮相应
        private void OnClickClose(GameObject go)
        {
            Singleton<UIManager>.Instance.ShowUI(UIType.Main);


        }

        private void OnClickUpgrade(GameObject go)
        {
            AskUpBuilding();
        }

        private void OnClickCancelUpgrade(GameObject go)
        {
            Global.ComfirmCancelUpgrade(PopupComfirmCancel);
        }

        private void OnClickQuicken(GameObject go)
        {
            SpeedPopupTips();
        }

        /// <summary>
        /// The speed popup gets its total and remaining time from BuildData, not from the local
        /// countdown fields.
        /// </summary>
        private void SpeedPopupTips()
        {
            BuildData buildData = Singleton<RoleBuildsData>.Instance.GetBuildData(m_sCurBuildingIndex);

            SpeedInfo sp = new SpeedInfo();
            sp.type = SpeedType.Building_Speed;
            sp.totalTime = buildData.AllTime;
            sp.currentTime = buildData.SurplusTime;
            Singleton<PopupManager>.Instance.SpeedPopup.OpenShowType(sp, SendSpeedMsg);
        }

        /// <summary>
        /// A gold speed-up reuses the same path as confirming a gold quicken. Otherwise the chosen
        /// item ID and count are sent for this building's cell.
        /// </summary>
        private void SendSpeedMsg(SpeedInfo info)
        {
            Singleton<PopupManager>.Instance.HidePopup(PopupType.Speed);
            if (info.goldSpeed)
            {
                PopupComfirmQuickenUp(null);
            }
            else
            {
                BuildData buildData = Singleton<RoleBuildsData>.Instance.GetBuildData(m_sCurBuildingIndex);

                Singleton<NetworkClient>.Instance.SendMsgBuildingUpQuickenByItem(buildData.CellID, 0, info.itemId, info.itemCount);
            }
        }

        private void OnClickBuild(GameObject go)
        {
            AskUpBuilding();
        }

        #endregion

        #region 其他功能
        /// <summary>
        /// State is checked again because the upgrade may have finished between opening the confirm
        /// popup and pressing confirm. An idle building sends nothing and raises no Wait popup.
        /// </summary>
        private void PopupComfirmCancel(GameObject go)
        {
            Singleton<PopupManager>.Instance.HidePopup(PopupType.TwoButton);

            BuildData buildData = Singleton<RoleBuildsData>.Instance.GetBuildData(m_sCurBuildingIndex);

            if (buildData.State == BuildState.BuildState_Idle)
            {
                return;
            }

            Singleton<NetworkClient>.Instance.SendMsgBuildingUpCancel(buildData.CellID, 0, buildData.Id);

            Singleton<PopupManager>.Instance.ShowPopup(PopupType.Wait);
        }

        /// <summary>
        /// Same idle guard as for cancel. Here the Wait popup is raised before the request is sent.
        /// </summary>
        private void PopupComfirmQuickenUp(GameObject go)
        {
            Singleton<PopupManager>.Instance.HidePopup(PopupType.TwoButton);

            BuildData buildData = Singleton<RoleBuildsData>.Instance.GetBuildData(m_sCurBuildingIndex);

            if (buildData.State == BuildState.BuildState_Idle)
            {
                return;
            }

            Singleton<PopupManager>.Instance.ShowPopup(PopupType.Wait);

            Singleton<NetworkClient>.Instance.SendMsgBuildingUpQuicken(buildData.CellID, 0);
        }

        /// <summary>
        /// Global.BuildingCanBuild gates the request. The Wait popup raised here is hidden in
        /// UpgradeBack when the reply for this building arrives.
        /// </summary>
        private void AskUpBuilding()
        {
            if (!Global.BuildingCanBuild(sCurBuildingIndex)) { return; }

            Singleton<PopupManager>.Instance.ShowPopup(PopupType.Wait);

            BuildData buildData = Singleton<RoleBuildsData>.Instance.GetBuildData(m_sCurBuildingIndex);

            Singleton<NetworkClient>.Instance.SendMsgBuildingUp(buildData.CellID, 0, buildData.Id);

        }
        #endregion

        #region 显示信息
        /// <summary>
        /// Caches level and requirement values, sets the labels, and chooses a layout from the
        /// building's state. Any state other than idle or levelling is logged, and the function
        /// returns with the labels already set but no layout chosen.
        /// </summary>
        private void FillBuildData()
        {
            BuildData buildData = Singleton<RoleBuildsData>.Instance.GetBuildData(m_sCurBuildingIndex);
            BuildingLvlInfo buildLvlInfo = Singleton<RoleBuildsData>.Instance.GetBuildLvlInfo(m_sCurBuildingIndex);

            mBuildingID = buildData.Id;
            mLvl = buildLvlInfo.UpgradedLevel;
            mReqCmdCenterLvl = buildLvlInfo.ReqCenterLevel;
            mReqIron = buildLvlInfo.ReqIron;
            mReqHeavyOil = buildLvlInfo.ReqOil;
            mReqNickel = buildLvlInfo.ReqLead;
            mUpgradeSurplusTime = buildData.SurplusTime;
            // While levelling, the server's AllTime is the total. While idle, the total is the
            // level's UpgradeTime passed through GetBuildingUpAddTime, and SetIdleInfo later sets
            // it back to 0.
            mUpgradeSumTime = buildData.State != BuildState.BuildState_Idle ? (long)buildData.AllTime : Singleton<RoleSciencesData>.Instance.GetBuildingUpAddTime(buildLvlInfo.UpgradeTime);

            mLvlLabel.text = string.Format("{0}Lv.{1}", buildLvlInfo.Name, buildLvlInfo.UpgradedLevel);
            mIconSprite.spriteName = Singleton<ConfigManager>.Instance.BuildingSumConfig.GetInfo((uint)sCurBuildingID).icon;

            mNameLabel.text = buildLvlInfo.Name;
            mSketchLabel.text = buildLvlInfo.desc;
            mResReqGO.Init(mBuildingID);

            // A total of zero or less falls back to showing the adjusted UpgradeTime for the next
            // upgrade.
            if (mUpgradeSumTime <= 0)
            {
                mUpgradeTimeLabel.text = Global.ToFormatTime((long)Singleton<RoleSciencesData>.Instance.GetBuildingUpAddTime(buildLvlInfo.UpgradeTime));
            }
            else
            {
                mUpgradeTimeLabel.text = Global.ToFormatTime((long)mUpgradeSumTime);
            }

            SetIsSatisfyConditionUpgrade();

            switch (buildData.State)
            {
                case BuildState.BuildState_Idle:
                    SetIdleInfo();
                    break;
                case BuildState.BuildState_LevelUp:
                    SetUpgradeInfo();
                    break;
                default:
                    Output.Error(string.Format("UICommonBuild.FillBuildData(), buildData.State={0} is error", (uint)buildData.State));
                    return;
            }
        }

        /// <summary>
        /// Each tick subtracts the elapsed seconds and clamps at 0. Once 3600 or fewer remain, this
        /// timer replaces itself with the per-second one. For example, 3700 minus 60 is 3640 and
        /// the timer keeps running, then 3640 minus 60 is 3580 and it switches.
        /// </summary>
        private void UpdateUpgradeProgressByMinute(int deltaSeconds)
        {
            mUpgradeSurplusTime -= deltaSeconds;

            if (mUpgradeSurplusTime < 0)
            {
                mUpgradeSurplusTime = 0;
            }

            if (mUpgradeSurplusTime <= 1 * 60 * 60)
            {
                Singleton<TimerManager>.Instance.KillTimer(UpdateUpgradeProgressByMinute);
                Singleton<TimerManager>.Instance.CreateTimer(UpdateUpgradeProgressBySecond, 0.1f, 1.0f);
            }

            SetUpgradeProgress();
        }

        /// <summary>
        /// Stops itself at zero. Reaching zero only freezes the countdown; the panel returns to the
        /// idle layout only through BuildUpSuccess or CancelUpgradeBack.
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
                Singleton<TimerManager>.Instance.KillTimer(UpdateUpgradeProgressBySecond);
            }

            SetUpgradeProgress();
        }

        /// <summary>
        /// Updates the label and the slider from the same two fields, so both always agree.
        /// </summary>
        private void SetUpgradeProgress()
        {
            mUpgradeSurplusTimeLabel.text = Global.ToFormatTime(mUpgradeSurplusTime);
            mUpgradeSurplusTimeSlider.value = Global.SurplusTimeToPercent(mUpgradeSurplusTime, mUpgradeSumTime);
        }

        #endregion





        #region 其他显示与修改
        /// <summary>
        /// mResReqGO is refreshed for the current mBuildingID first, so IsResEnough judges the
        /// current level's requirements.
        /// </summary>
        private void SetIsSatisfyConditionUpgrade()
        {
            mResReqGO.UpdateRes(mBuildingID);
            SetUpgradeButtonEnabled(mResReqGO.IsResEnough());
        }

        public void SetUpgradeButtonEnabled(bool flag)
        {
            mUpgradeButton.isEnabled = flag;
        }

        /// <summary>
        /// An unbuilt building shows only the build button, plus the slider if it is under
        /// construction. A built building shows the upgrade button when the flag is true, or the
        /// slider, cancel and quicken buttons when it is false.
        /// </summary>
        private void SetUpgradeWidgetsState(bool upgradeButtonIsActive)
        {
            if (mLvl <= 0)
            {
                BuildData buildData = Singleton<RoleBuildsData>.Instance.GetBuildData(m_sCurBuildingIndex);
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
                mUpgradeSurplusTimeSlider.gameObject.SetActive(!upgradeButtonIsActive);
                mUpgradeButton.gameObject.SetActive(upgradeButtonIsActive);
                mCancelUpgradeButton.gameObject.SetActive(!upgradeButtonIsActive);
                mQuickenUpgradeButton.gameObject.SetActive(!upgradeButtonIsActive);
                mBuildButton.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Zeroes both times and kills both timers, so no countdown keeps running in the idle
        /// layout.
        /// </summary>
        private void SetIdleInfo()
        {
            mUpgradeSurplusTime = 0;
            mUpgradeSumTime = 0;

            SetUpgradeWidgetsState(true);

            Singleton<TimerManager>.Instance.KillTimer(UpdateUpgradeProgressByMinute);
            Singleton<TimerManager>.Instance.KillTimer(UpdateUpgradeProgressBySecond);
        }

        /// <summary>
        /// A remaining time above 3600 seconds starts the per-minute timer, and anything at or
        /// below starts the per-second timer. SetUpgradeProgress then draws the starting values
        /// right away, without waiting for the first tick.
        /// </summary>
        private void SetUpgradeInfo()
        {
            SetUpgradeWidgetsState(false);
            if (mUpgradeSurplusTime > 1 * 60 * 60)
            {
                Singleton<TimerManager>.Instance.CreateTimer(UpdateUpgradeProgressByMinute, 60f, 60f);
            }
            else
            {
                Singleton<TimerManager>.Instance.CreateTimer(UpdateUpgradeProgressBySecond, 0.1f, 1.0f);
            }

            SetUpgradeProgress();
        }

        /// <summary>
        /// Acts only while the panel is shown and only when the reply's cellID equals the selected
        /// index. It then takes the remaining and total time fresh from BuildData.
        /// </summary>
        private void UpgradeBack(uint cellID)
        {
            if (Singleton<UIManager>.Instance.IsShow(UIType.CommonBuild) && cellID == (uint)m_sCurBuildingIndex)
            {
                Singleton<PopupManager>.Instance.HidePopup(PopupType.Wait);

                BuildData buildData = Singleton<RoleBuildsData>.Instance.GetBuildData(m_sCurBuildingIndex);
                mUpgradeSurplusTime = buildData.SurplusTime;
                mUpgradeSumTime = buildData.AllTime;

                mUpgradeTimeLabel.text = Global.ToFormatTime((long)buildData.AllTime);
                SetUpgradeInfo();

                // SetUpgradeInfo shows the build button for an unbuilt building, so it is hidden
                // again here, after that call, while construction runs.
                if (mLvl <= 0)
                {
                    mBuildButton.gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Returns to the idle layout and shows the next upgrade duration again.
        /// </summary>
        private void CancelUpgradeBack()
        {
            if (Singleton<UIManager>.Instance.IsShow(UIType.CommonBuild))
            {
                SetIdleInfo();
                Singleton<PopupManager>.Instance.HidePopup(PopupType.Wait);
                ResetUpgradeTime();
            }
        }

        /// <summary>
        /// Reads the new level straight from BuildingLvlConfig by newID. mBuildingID is set first
        /// so SetIsSatisfyConditionUpgrade checks the new level's requirements, and SetIdleInfo
        /// then stops any running countdown.
        /// </summary>
        public void BuildUpSuccess(uint cellID, uint newID)
        {
            if (Singleton<UIManager>.Instance.IsShow(UIType.CommonBuild) && (uint)m_sCurBuildingIndex == cellID)
            {
                mBuildingID = newID;
                BuildingLvlInfo buildLvlInfo = Singleton<ConfigManager>.Instance.BuildingLvlConfig.GetInfo(newID);

                mLvl = buildLvlInfo.UpgradedLevel;
                mReqCmdCenterLvl = buildLvlInfo.ReqCenterLevel;
                mReqIron = buildLvlInfo.ReqIron;
                mReqHeavyOil = buildLvlInfo.ReqOil;
                mReqNickel = buildLvlInfo.ReqLead;

                mLvlLabel.text = string.Format("{0}Lv.{1}", buildLvlInfo.Name, buildLvlInfo.UpgradedLevel);
                mSketchLabel.text = buildLvlInfo.desc;

                mUpgradeTimeLabel.text = Global.ToFormatTime((long)Singleton<RoleSciencesData>.Instance.GetBuildingUpAddTime(buildLvlInfo.UpgradeTime));
                SetIsSatisfyConditionUpgrade();
                SetIdleInfo();

                mReqResGroundGO.SetBuildingFullLvlTips(m_sCurBuildingIndex);

                ResetUpgradeTime();
            }
        }

        /// <summary>
        /// Only refreshes while the panel is shown. A hidden panel picks up the change on its next
        /// Show.
        /// </summary>
        private void CmdCenterLvlChanged()
        {
            if (Singleton<UIManager>.Instance.IsShow(UIType.CommonBuild))
            {
                SetIsSatisfyConditionUpgrade();
            }
        }

        private void OwnResChanged()
        {
            if (Singleton<UIManager>.Instance.IsShow(UIType.CommonBuild))
            {
                SetIsSatisfyConditionUpgrade();
            }
        }

        /// <summary>
        /// The statics must be set before ShowUI, because Show reads them to decide which building
        /// to display.
        /// </summary>
        public void ShowAmethystFactory()
        {
            m_sCurBuildingIndex = EBuildingIndex.AmethystFactory;
            sCurBuildingID = EBuildingID.AmethystFactory;
            Singleton<UIManager>.Instance.ShowUI(UIType.CommonBuild);
        }

        public void ShowDepot1()
        {
            m_sCurBuildingIndex = EBuildingIndex.Depot1;
            sCurBuildingID = EBuildingID.Depot;
            Singleton<UIManager>.Instance.ShowUI(UIType.CommonBuild);
        }

        public void ShowDepot2()
        {
            m_sCurBuildingIndex = EBuildingIndex.Depot2;
            sCurBuildingID = EBuildingID.Depot;
            Singleton<UIManager>.Instance.ShowUI(UIType.CommonBuild);
        }

        /// <summary>
        /// Puts the duration label back to the next upgrade's UpgradeTime as adjusted by
        /// GetBuildingUpAddTime.
        /// </summary>
        private void ResetUpgradeTime()
        {
            BuildingLvlInfo buildLvlInfo = Singleton<RoleBuildsData>.Instance.GetBuildLvlInfo(m_sCurBuildingIndex);
            mUpgradeTimeLabel.text = Global.ToFormatTime((long)Singleton<RoleSciencesData>.Instance.GetBuildingUpAddTime(buildLvlInfo.UpgradeTime));
        }
        #endregion



    }
}
