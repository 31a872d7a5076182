/*
 * Drives one building row: it shows the icon, level, description and upgrade requirements, and
 * switches between an idle layout with upgrade and tips buttons and an upgrading layout with
 * cancel, quicken and a countdown. A cell ID of 0 marks a resource building, looked up by resource
 * index in RoleResBuildData; any other cell ID is a fixed building, looked up by cell in
 * RoleBuildsData, and every handler branches on this. FillData loads a BuildData and picks the
 * layout from its state. Button handlers show the Wait popup and send network requests. Results
 * return through UpgradeBack, CancelUpgradeBack and UpgradeSuccess, which each re-sort the role
 * info list. While upgrading, TimerManager callbacks count mUpgradeSurplusTime down and redraw the
 * progress.
 */
using UnityEngine;
using System.Collections.Generic;
using Config;
using Data;
using Network;
using Common;

namespace UILogic
{
    public class UIBuildItem : UIItemBase
    {
        #region Cache Widgets

        public UISprite                     mBuildingSprite;                 //建筑图标
        public UILabel                      mBuildingLvlLabel;               //建筑名称
        public UISprite                     mUpgradeSumTimeSprite;           //升级总时间图标
        public UILabel                      mUpgradeSumTimeLabel;            //升级总时间
        public UISlider                     mUpgradeSurplusTimeSlider;       //升级剩余时间进度
        public UILabel                      mSurplusTimeLabel;               //升级剩余时间
        public UIButton                     mTipsButton;                     //Tips按钮
        public UIButton                     mCancelButton;                   //取消按钮
        public UIButtonEx                   mUpgradeButton;                  //升级按钮
        public UIButton                     mQuickenButton;                  //加速按钮
        public UISprite                     mIsFullLvlGroundSprite;          //建筑已到最高级的提示背景
        public UILabel                      mTipsLabel;                      //升级条件未达成的提示
        public UILabel                      mDescLabel;                      //建筑简介
        #endregion

        #region Member

        /// <summary>
        /// 0 means a resource building, which mResIndex then identifies instead.
        /// </summary>
        private uint                        mCellID;                         //地块ID
        private uint                        mID;                             //建筑ID
        /// <summary>
        /// Only meaningful when mCellID is 0; requests for fixed buildings send 0 in its place.
        /// </summary>
        private uint                        mResIndex;                       //资源类建筑(资源坐标)

        private uint                        mCurLvl;                         //当前建筑等级
        private BuildState                  mState;                          //建筑状态
        private long                        mUpgradeSurplusTime;             //升级剩余时间
        private long                        mUpgradeSumTime;                 //升级总时间

        /// <summary>
        /// Filled by SetLvlInfo. It also decides whether SetFullLvlTips shows the tips label or the
        /// full-level background.
        /// </summary>
        private int                         mReqCmdCenterLvl;                //升级建筑需要的指挥部等级
        private uint                        mReqIron;                        //升级建筑需要的铁
        private uint                        mReqHeavyOil;                    //升级建筑需要的重油
        private uint                        mReqNickel;                      //升级建筑需要的镍

        /// <summary>
        /// When true, every progress redraw also pushes the remaining time to the main UI's
        /// upgrading-building display.
        /// </summary>
        private bool                        mCanShowShortcuts = false;

        #endregion

        #region Property

        public uint CellID { get { return mCellID; } }

        public uint ID { get { return mID; } }

        public uint ResIndex { get { return mResIndex; } }

        public uint CurLvl { get { return mCurLvl; } }

        public BuildState State { get { return mState; } }

        public long UpgradeSurplusTime { get { return mUpgradeSurplusTime; } }

        public bool CanShowShortcuts
        {
            set
            {
                mCanShowShortcuts = value;
            }
            get
            {
                return mCanShowShortcuts;
            }
        }
        #endregion

        public override void CheckWidgets()
        {
        }

        public override void Init()
        {

        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(mTipsButton.gameObject).onClick = OnClickTips;
            UIEventListenerEx.Get(mCancelButton.gameObject).onClick = OnClickCancel;
            UIEventListenerEx.Get(mUpgradeButton.gameObject).onClick = OnClickUpgrade;
            UIEventListenerEx.Get(mQuickenButton.gameObject).onClick = OnCickQuicken;
        }

        public override void Reset()
        {
            // Hides the row and clears its state back to idle with no requirements; FillData shows
            // it again.
            gameObject.SetActive(false);

            mCellID = 0;
            mID = 0;
            mResIndex = 0;
            mCurLvl = 0;
            mState = BuildState.BuildState_Idle;
            mUpgradeSurplusTime = 0;
            mUpgradeSumTime = 0;

            mReqCmdCenterLvl = 0;
            mReqIron = 0;
            mReqHeavyOil = 0;
            mReqNickel = 0;

            mCanShowShortcuts = false;
        }

        private void OnClickTips(GameObject go)
        {
            bool showShortCut = true;
            // The command center gets the tips popup without the shortcut option; every other
            // building gets it with shortcuts.
            if( mCellID == (uint)EBuildingIndex.CmdCenter )
            {
                showShortCut = false;
            }
            Singleton<PopupManager>.Instance.BuildTipsPopup.ShowTipsPopup(showShortCut, mReqCmdCenterLvl, mReqIron, mReqHeavyOil, mReqNickel);
        }

        private void OnClickCancel(GameObject go)
        {
            Global.ComfirmCancelUpgrade(PopupComfirmCancel);
        }

        private void OnClickUpgrade(GameObject go)
        {
			// The Wait popup is shown before the request. A resource building sends its resource
			// index along with the ID; a fixed building sends 0 in its place.
			Singleton<PopupManager>.Instance.ShowPopup( PopupType.Wait );
            if (mCellID == 0)
            {
                Singleton<NetworkClient>.Instance.SendMsgBuildingUp(mCellID, mResIndex, mID);
            }
            else
            {
                Singleton<NetworkClient>.Instance.SendMsgBuildingUp(mCellID, 0, mID);
            }
        }

        private void OnCickQuicken(GameObject go)
        {
            SpeedPopupTips();
        }

        private void PopupComfirmCancel(GameObject go)
        {
            Singleton<PopupManager>.Instance.HidePopup(PopupType.TwoButton);

            // State is re-read from the role data rather than from mState. If that data already
            // reports idle, nothing is sent and no Wait popup appears.
            BuildData buildData = null;
            if( mCellID == 0 )
            {
                buildData = Singleton<RoleResBuildData>.Instance.GetResBuildData(mResIndex);
            }
            else
            {
                buildData = Singleton<RoleBuildsData>.Instance.GetBuildData((EBuildingIndex)mCellID);
            }

            if (buildData.State == BuildState.BuildState_Idle)
            {
                return;
            }

			Singleton<PopupManager>.Instance.ShowPopup( PopupType.Wait );
			if( mCellID == 0 )
            {
                Singleton<NetworkClient>.Instance.SendMsgBuildingUpCancel(0, mResIndex, mID);
            }
            else
            {
                Singleton<NetworkClient>.Instance.SendMsgBuildingUpCancel(mCellID, 0, mID);
            }
        }

        private void SpeedPopupTips()
        {
            BuildData buildData = null;
            if (mCellID == 0)
            {
                buildData = Singleton<RoleResBuildData>.Instance.GetResBuildData(mResIndex);
            }
            else
            {
                buildData = Singleton<RoleBuildsData>.Instance.GetBuildData((EBuildingIndex)mCellID);
            }

            // The speed popup is built from the stored build data's total and remaining time, not
            // from this row's countdown fields. SendSpeedMsg receives the player's choice.
            SpeedInfo speedInfo = new SpeedInfo();
            speedInfo.type = SpeedType.Building_Speed;
            speedInfo.totalTime = buildData.AllTime;
            speedInfo.currentTime = buildData.SurplusTime;
            Singleton<PopupManager>.Instance.SpeedPopup.OpenShowType(speedInfo, SendSpeedMsg);
        }

        private void SendSpeedMsg(SpeedInfo info)
        {
            Singleton<PopupManager>.Instance.HidePopup(PopupType.Speed);
            // A gold speed-up goes through the same idle check as the confirm path. An item
            // speed-up sends the item ID and count directly, without a Wait popup.
            if (info.goldSpeed)
            {
                PopupComfirmQuickenUp(null);
            }
            else
            {
                if (mCellID == 0)
                {
                    Singleton<NetworkClient>.Instance.SendMsgBuildingUpQuickenByItem(0, mResIndex, info.itemId, info.itemCount);
                }
                else
                {
                    Singleton<NetworkClient>.Instance.SendMsgBuildingUpQuickenByItem(mCellID, 0, info.itemId, info.itemCount);
                }
            }
        }

        private void PopupComfirmQuickenUp(GameObject go)
        {
            // Also reached from SendSpeedMsg with a null GameObject, which this method never
            // reads.
            Singleton<PopupManager>.Instance.HidePopup(PopupType.TwoButton);

            BuildData buildData = null;
            if (mCellID == 0)
            {
                buildData = Singleton<RoleResBuildData>.Instance.GetResBuildData(mResIndex);
            }
            else
            {
                buildData = Singleton<RoleBuildsData>.Instance.GetBuildData((EBuildingIndex)mCellID);
            }

            if (buildData.State == BuildState.BuildState_Idle)
            {
                return;
            }

			Singleton<PopupManager>.Instance.ShowPopup( PopupType.Wait );
            if ( mCellID == 0)
            {
                Singleton<NetworkClient>.Instance.SendMsgBuildingUpQuicken(0, mResIndex);
            }
            else
            {
                Singleton<NetworkClient>.Instance.SendMsgBuildingUpQuicken(mCellID, 0);
            }
        }

        public void FillData(BuildData buildData)
        {
            gameObject.SetActive(true);

            mCellID = buildData.CellID;
            mID = buildData.Id;
            // Times are copied before SetLvlInfo runs, and SetLvlInfo falls back to the configured
            // upgrade time only when AllTime is 0 or less.
            mUpgradeSurplusTime = buildData.SurplusTime;
            mUpgradeSumTime = buildData.AllTime;
			
            // A resource building takes its icon from the building-sum config, using the resource
            // type of this ID. A fixed building takes its icon from the land parcel config by
            // cell.
            if (mCellID == 0)
            {
                mResIndex = buildData.ResIndex;

                uint resType = Singleton<RoleResBuildData>.Instance.GetResBuildType(mID);
                mBuildingSprite.spriteName = Singleton<ConfigManager>.Instance.BuildingSumConfig.GetInfo(resType).icon;
            }
            else
            {
                mBuildingSprite.spriteName = Singleton<ConfigManager>.Instance.BuildingLandParcelConfig.GetInfo(mCellID).Icon;
            }
            // SetLvlInfo must run first, because it fills the requirement fields that
            // SetFullLvlTips and the idle requirement check read.
            SetLvlInfo();
            SetFullLvlTips();

            switch (buildData.State)
            {
                case BuildState.BuildState_Idle:
                    SetIdleInfo();
                    break;
                case BuildState.BuildState_LevelUp:
                    SetUpgradeInfo();
                    break;
                // Any state other than idle or leveling up is logged and leaves the layout as it
                // was.
                default:
                    Output.Error(string.Format("UIBuildItem.FillData(), buildData.State={0} is error", (uint)buildData.State));
                    break;
            }
        }

        private void SetFullLvlTips()
        {
            // A positive required command-center level hides the tips label and shows the
            // full-level background; 0 does the reverse.
            if( mReqCmdCenterLvl > 0 )
            {
                mTipsLabel.gameObject.SetActive(false);
                mIsFullLvlGroundSprite.gameObject.SetActive(true);
            }
            else
            {
                mTipsLabel.gameObject.SetActive(true);
                mIsFullLvlGroundSprite.gameObject.SetActive(false);
            }
        }

        private void SetLvlInfo()
        {
            BuildingLvlInfo lvlInfo;
            // A resource building reads its level info straight from the config by building ID; a
            // fixed building goes through the role data by cell.
            if (mCellID == 0)
            {
                lvlInfo = Singleton<ConfigManager>.Instance.BuildingLvlConfig.GetInfo(mID);
            }
            else
            {
                lvlInfo = Singleton<RoleBuildsData>.Instance.GetBuildLvlInfo((EBuildingIndex)mCellID);
            }
            mReqCmdCenterLvl = lvlInfo.ReqCenterLevel;
            mReqIron = lvlInfo.ReqIron;
            mReqHeavyOil = lvlInfo.ReqOil;
            mReqNickel = lvlInfo.ReqLead;

            mCurLvl = lvlInfo.UpgradedLevel;
            // Example: with AllTime 0 and UpgradeTime 600, the sum time becomes
            // GetBuildingUpAddTime(600). A positive AllTime from the build data is kept as it is.
            if (mUpgradeSumTime <= 0L)
            {
                mUpgradeSumTime = Singleton<RoleSciencesData>.Instance.GetBuildingUpAddTime(lvlInfo.UpgradeTime);
            } 
            mUpgradeSumTimeLabel.text = Global.ToFormatTime(mUpgradeSumTime);

            mBuildingLvlLabel.text = lvlInfo.Name + "Lv." + mCurLvl;
            mDescLabel.text = lvlInfo.ShortDesc;            
        }

        public void SetUpWidgetsVisible(bool upWidgetsFlag)
        {
            // true gives the idle layout (upgrade, tips, total-time icon); false gives the
            // upgrading layout (cancel, quicken, remaining-time slider).
            mUpgradeButton.gameObject.SetActive(upWidgetsFlag);
            mTipsButton.gameObject.SetActive(upWidgetsFlag);

            mCancelButton.gameObject.SetActive(!upWidgetsFlag);
            mQuickenButton.gameObject.SetActive(!upWidgetsFlag);

            mUpgradeSumTimeSprite.gameObject.SetActive(upWidgetsFlag);
            mUpgradeSurplusTimeSlider.gameObject.SetActive(!upWidgetsFlag);            
        }

        public void SetUpgradeButtonEnabled(bool upButtonFlag)
        {
            mUpgradeButton.isEnabled = upButtonFlag;
            // The total-time label doubles as the status text. Disabled shows the configured
            // cannot-upgrade text; enabled restores the formatted sum time.
            if (upButtonFlag)
            {
                mUpgradeSumTimeLabel.text = Global.ToFormatTime(mUpgradeSumTime);
            }
            else
            {
                SingleInfo info = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
                mUpgradeSumTimeLabel.text = info.CannotUpgrade;
            }
        }

        private void SetIdleInfo()
        {
            mState = BuildState.BuildState_Idle;
            SetUpWidgetsVisible(true);
            SetIsSatisfyConditionUpgrade();

            // Both countdown timers are killed so an idle row stops ticking.
            Singleton<TimerManager>.Instance.KillTimer(UpdateUpgradeProgressByMinute);
            Singleton<TimerManager>.Instance.KillTimer(UpdateUpgradeProgressBySecond);
        }

        private void SetUpgradeInfo()
        {
            mState = BuildState.BuildState_LevelUp;
            SetUpWidgetsVisible(false);

            // More than one hour remaining uses the minute timer; one hour or less kills the
            // minute timer and uses the second timer. Example: 3601 picks minute ticks, while 3600
            // picks second ticks.
            if (mUpgradeSurplusTime > 3600)
            {
                Singleton<TimerManager>.Instance.CreateTimer(UpdateUpgradeProgressByMinute, 60, 60);
            }
            else
            {
                Singleton<TimerManager>.Instance.KillTimer(UpdateUpgradeProgressByMinute);
                Singleton<TimerManager>.Instance.CreateTimer(UpdateUpgradeProgressBySecond, 0.1f, 1);
            }

            SetUpgradeProgress();
        }

        void UpdateUpgradeProgressByMinute(int deltaSeconds)
        {
            // The timer supplies the elapsed seconds, and the result is clamped at 0. Once the
            // value drops to 3600 or less, the per-second timer replaces this one. For example,
            // 3650 minus a 60-second tick gives 3590, which switches timers.
            mUpgradeSurplusTime -= deltaSeconds;
            if (mUpgradeSurplusTime < 0)
            {
                mUpgradeSurplusTime = 0;
            }
            
            if (mUpgradeSurplusTime <= 3600)
            {
                Singleton<TimerManager>.Instance.KillTimer(UpdateUpgradeProgressByMinute);
                Singleton<TimerManager>.Instance.CreateTimer(UpdateUpgradeProgressBySecond, 0.1f, 1);
            }

            SetUpgradeProgress();
        }

        void UpdateUpgradeProgressBySecond( int deltaSeconds )
        {
            // Counts down and clamps at 0. Reaching 0 only stops this timer; the layout is not
            // changed here.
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

        private void SetUpgradeProgress()
        {
            mSurplusTimeLabel.text = Global.ToFormatTime(mUpgradeSurplusTime);
            mUpgradeSurplusTimeSlider.value = Global.SurplusTimeToPercent(mUpgradeSurplusTime, mUpgradeSumTime);

            if (mCanShowShortcuts )
                Singleton<UIManager>.Instance.MainUI.RefreshUpBuildingSurplusTime( mUpgradeSurplusTime );
        }

        /// <summary>
        /// Lets callers push the current remaining time to the main UI without waiting for a timer
        /// tick. It does nothing unless mCanShowShortcuts is set.
        /// </summary>
        public void RefreshSurplusTime()
        {
            if( mCanShowShortcuts)
                Singleton<UIManager>.Instance.MainUI.RefreshUpBuildingSurplusTime(mUpgradeSurplusTime);
        }

        private void SetIsSatisfyConditionUpgrade()
        {
            // The button starts enabled and each unmet condition disables it, so it ends enabled
            // only when every check passes.
            SetUpgradeButtonEnabled(true);

            // The command center skips the level check, and the check is also skipped while the
            // role has no building data.
            if( mCellID != (uint)EBuildingIndex.CmdCenter )
            {
                //升级条件：指挥部等级
                Dictionary<uint, BuildData> dataDic = Singleton<RoleBuildsData>.Instance.GetBuildDataDic();
                if (dataDic.Count > 0)
                {
                    uint cmdLvl = Singleton<RoleBuildsData>.Instance.GetBuildLvl(EBuildingIndex.CmdCenter);
                    if (cmdLvl < mReqCmdCenterLvl)
                    {
                        SetUpgradeButtonEnabled(false);
                    }
                }
            }

            //升级条件：铁
            if (Singleton<RoleResData>.Instance.ResData.Iron < mReqIron)
            {
                SetUpgradeButtonEnabled(false);
            }

            //升级条件：重油
            if (Singleton<RoleResData>.Instance.ResData.HeavyOil < mReqHeavyOil)
            {
                SetUpgradeButtonEnabled(false);
            }

            //升级条件：镍
            if (Singleton<RoleResData>.Instance.ResData.Nickel < mReqNickel)
            {
                SetUpgradeButtonEnabled(false);
            }
        }

        public void UpgradeBack(BuildData buildData)
        {
            // Reply to an upgrade start: takes the server's times, switches to the upgrading
            // layout and timers, then re-sorts the list.
            mUpgradeSurplusTime = buildData.SurplusTime;
            mUpgradeSumTime = buildData.AllTime;
            mUpgradeSumTimeLabel.text = Global.ToFormatTime(buildData.AllTime);

            SetUpgradeInfo();
            Singleton<UIManager>.Instance.RoleInfoUI.SortBuildItem();
        }

        public void CancelUpgradeBack()
        {
            // Returns to the idle layout, which kills the timers and re-checks the requirements.
            SetIdleInfo();
            Singleton<UIManager>.Instance.RoleInfoUI.SortBuildItem();
        }

        public void UpgradeSuccess(BuildData buildData)
        {
            // The ID can change on level up, so SetLvlInfo reloads level, requirements and
            // description for the new ID before the idle layout re-checks them.
            mID = buildData.Id;
            mResIndex = buildData.ResIndex;
            mUpgradeSurplusTime = buildData.SurplusTime;
            mUpgradeSumTime = buildData.AllTime;
            SetLvlInfo();

            SetIdleInfo();
            SetFullLvlTips();
            Singleton<UIManager>.Instance.RoleInfoUI.SortBuildItem();
        }

        public void RefreshUpButtonEnabled()
        {
            // Re-runs only the requirement check; layout and timers are left as they are.
            SetIsSatisfyConditionUpgrade();
        }
    }
}
