/*
 * Drives the detail panel for one resource building. ShowResBuilding loads the level config and
 * live build data, fills the labels, enables or disables the upgrade button, picks the idle or
 * upgrading layout and shows the panel. Clicks send upgrade, cancel, speed-up or remove requests
 * through NetworkClient, mostly behind a Wait popup. Server replies arrive in UpgradeBack,
 * CancelUpgradeBack, UpgradeSuccess and RemoveSuccess; these forward to ResBuildAreaUI and refresh
 * the panel only while it is showing. During an upgrade a countdown timer lowers the cached
 * remaining time, and Hide and the idle layout stop it.
 */
using System.Collections.Generic;
using UnityEngine;
using Common;
using Data;
using Config;
using Network;

namespace UILogic
{
    public class UIResBuilding : UIBase
    {
        public UIButton mCloseButton;
        public UILabel mTitleLabel;
        public UISprite mIconSprite;
        public UILabel mNameLabel;
        public UISprite mResTypeIcon;
        public UILabel mProduceLabel;
        public UILabel mCapacityLabel;
        public UILabel mUpSumTimeLabel;
        public UIButton mRemoveButton;
        public UIButtonEx mUpgradeButton;
        public UIButton mCancelUpButton;
        public UIButton mQuickenUpButton;
        public UISlider mUpSurplusTimeSlider;
        public UILabel mUpSurplusTimeLabel;
        public BuildingGroundGO mReqResGroundGO;
        public UISprite mUpResTypeIcon;
        public UILabel mUpProduceLabel;
        public UILabel mUpCapacityLabel;
        public BuildingUpdateRequireGO mResourceRequireGo;
        //成员变量
        private bool mDataChanged = false;

        /// <summary>
        /// Level, config ID and slot index of the building on display. mID and mIndex go into every
        /// request and are matched against server replies to decide whether a reply belongs to this
        /// panel.
        /// </summary>
        private uint mLvl = 0;
        private uint mID = 0;
        private uint mIndex = 0;
        private uint mResType = 0;
        //升级需要的主基地等级
        private int mReqCmdCenterLvl = -1;
        private uint mReqIron = 0;      //升级需要铁
        private uint mReqHeavyOil = 0;  //升级需要重油
        private uint mReqNickel = 0;    //升级需要镍

        /// <summary>
        /// Remaining and total upgrade seconds. The timers lower the remaining value locally, and
        /// it is reloaded from RoleResBuildData when the panel opens or an upgrade reply arrives.
        /// Their ratio drives the progress slider.
        /// </summary>
        private long mUpgradeSurplusTime = 0;
        private long mUpgradeSumTime = 0;


        //构造函数
        public UIResBuilding() { }
        public override void CheckWidgets()
        {
        }

        public override void Init()
        {
            
        }

        public override void BindingEvent()
        {
            // Remove and cancel go through a confirm popup first, while upgrade and quicken act at
            // once.
            UIEventListenerEx.Get(mCloseButton.gameObject).onClick = OnClickClose;
            UIEventListenerEx.Get(mRemoveButton.gameObject).onClick = OnClickRemove;
            UIEventListenerEx.Get(mUpgradeButton.gameObject).onClick = OnClickUpgrade;
            UIEventListenerEx.Get(mCancelUpButton.gameObject).onClick = OnClickCancel;
            UIEventListenerEx.Get(mQuickenUpButton.gameObject).onClick = OnClickQuicken;
        }

        public override void Reset()
        {
        }

        /// <summary>
        /// 注册事件
        /// </summary>
        public override void RegisterEvent()
        {
            // Both handlers only re-check whether the upgrade button is enabled, or mark the panel
            // dirty while it is hidden.
            Singleton<EventManager>.Instance.AddOwnResChanged(OwnResChanged);
            Singleton<EventManager>.Instance.AddCmdCenterLvlChanged(CmdCenterLvlChanged);
        }

        /// <summary>
        /// 单击返回按钮
        /// </summary>
        /// <param name="go">返回按钮</param>
        private void OnClickClose(GameObject go)
        {
            Singleton<UIManager>.Instance.ShowUI(UIType.Main);
        }

        /// <summary>
        /// 单击拆除按钮
        /// </summary>
        /// <param name="go">拆除按钮</param>
        void OnClickRemove(GameObject go)
        {
            // The confirm callback is bound before ShowTips, so PopupComfirmRemove runs only if
            // the player confirms.
            string tips = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo().removeResBuild;
            Singleton<PopupManager>.Instance.TwoButtonPopup.BindingComfirm(PopupComfirmRemove);
            Singleton<PopupManager>.Instance.TwoButtonPopup.ShowTips(tips, string.Empty);
        }

        /// <summary>
        /// 单击升级按钮
        /// </summary>
        private void OnClickUpgrade(GameObject go)
        {
            // The Wait popup stays up until UpgradeBack hides it. That happens only when the
            // reply's slot matches this panel and the panel is showing. The leading 0 is passed as
            // is.
            Singleton<PopupManager>.Instance.ShowPopup(PopupType.Wait);
            Singleton<NetworkClient>.Instance.SendMsgBuildingUp(0, mIndex, mID);
        }

        /// <summary>
        /// 单击加速按钮
        /// </summary>
        /// <param name="go">加速按钮</param>
        void OnClickQuicken(GameObject go)
        {
            SpeedPopupTips();
        }

        void SpeedPopupTips()
        {
            // The times come from RoleResBuildData, not from the locally counted-down
            // mUpgradeSurplusTime.
            BuildData build = Singleton<RoleResBuildData>.Instance.GetResBuildData(mIndex);
            SpeedInfo info = new SpeedInfo();
            info.type = SpeedType.Building_Speed;
            info.totalTime = build.AllTime;
            info.currentTime = build.SurplusTime;
            Singleton<PopupManager>.Instance.SpeedPopup.OpenShowType(info, SendSpeedMsg);
        }

        /// <summary>
        /// A gold speed-up goes through the same idle check and request as a confirmed quicken. An
        /// item speed-up sends the chosen item ID and count directly, with no idle check and no
        /// Wait popup.
        /// </summary>
        void SendSpeedMsg(SpeedInfo info)
        {
            Singleton<PopupManager>.Instance.HidePopup(PopupType.Speed);
            if (info.goldSpeed)
            {
                PopupComfirmQuickenUp(null);
            }
            else
            {
                Singleton<NetworkClient>.Instance.SendMsgBuildingUpQuickenByItem(0,mIndex,info.itemId,info.itemCount);
            }
        }
        /// <summary>
        /// 单击取消按钮
        /// </summary>
        /// <param name="go">取消按钮</param>
        void OnClickCancel(GameObject go)
        {
            string tips = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo().cancelUpgrade;
            Singleton<PopupManager>.Instance.TwoButtonPopup.BindingComfirm(PopupComfirmCancel);
            Singleton<PopupManager>.Instance.TwoButtonPopup.ShowTips(tips, string.Empty);
        }

        /// <summary>
        /// 单击加速确定
        /// </summary>
        private void PopupComfirmQuickenUp(GameObject go)
        {
            // The popup is hidden first, so an idle building just closes it and sends nothing.
            // SendSpeedMsg calls this with null, and the parameter is not read.
            Singleton<PopupManager>.Instance.HidePopup(PopupType.TwoButton);
            BuildData buildData = Singleton<RoleResBuildData>.Instance.GetResBuildData(mIndex);
            if (buildData.State == BuildState.BuildState_Idle)
            {
                return;
            }
            Singleton<PopupManager>.Instance.ShowPopup(PopupType.Wait);

            Singleton<NetworkClient>.Instance.SendMsgBuildingUpQuicken(0,mIndex);
        }

        /// <summary>
        /// 单击取消确定
        /// </summary>
        void PopupComfirmCancel(GameObject go)
        {
            Singleton<PopupManager>.Instance.HidePopup(PopupType.TwoButton);
            // State is read again at confirm time, and an idle building sends no cancel request.
            BuildData buildData = Singleton<RoleResBuildData>.Instance.GetResBuildData(mIndex);
            if (buildData.State == BuildState.BuildState_Idle)
            {
                return;
            }
            Singleton<NetworkClient>.Instance.SendMsgBuildingUpCancel(0, mIndex, mID);
            Singleton<PopupManager>.Instance.ShowPopup(PopupType.Wait);
        }

        /// <summary>
        /// 单击拆除确定
        /// </summary>
        void PopupComfirmRemove(GameObject go)
        {
            // RemoveSuccess later hides the Wait popup and returns to the main UI.
            Singleton<NetworkClient>.Instance.SendMsgRemoveBuild(mIndex);
            Singleton<PopupManager>.Instance.HidePopup(PopupType.TwoButton);
            Singleton<PopupManager>.Instance.ShowPopup(PopupType.Wait);
        }

        /// <summary>
        /// 显示界面
        /// </summary>
        public override void Show()
        {
            base.Show();
            // Runs on every Show, not only from ShowResBuilding, so the full-level hint follows
            // the current mID.
            mReqResGroundGO.SetResBuildingFullLvlTips(mID);

            // Replays both event handlers once to catch changes missed while hidden, then clears
            // the flag.
            if (mDataChanged)
            {
                CmdCenterLvlChanged();
                OwnResChanged();
                mDataChanged = false;
            }
        }

        /// <summary>
        /// 隐藏界面
        /// </summary>
        public override void Hide()
        {
            //删除timer
            Singleton<TimerManager>.Instance.KillTimer(UpdateUpgradeProgressByMinute);
            // Either timer may be live depending on the time that was left, so both are killed.
            // The next ShowResBuilding recreates the right one from fresh build data.
            Singleton<TimerManager>.Instance.KillTimer(UpdateUpgradeProgressBySecond);
            base.Hide();
        }

        private void PlaySound()
        {
            SoundInfo soundInfo = Singleton<ConfigManager>.Instance.SoundConfig.GetInfo();
            // Only the four listed building types play a sound; any other mResType plays nothing.
            switch(mResType)
            {
                case (uint)EResBuildType.Iron:
                    Singleton<SoundManager>.Instance.PlayBuilding(soundInfo.iron);
                    break;
                case (uint)EResBuildType.Lead:
                    Singleton<SoundManager>.Instance.PlayBuilding(soundInfo.lead);
                    break;
                case (uint)EResBuildType.DU:
                    Singleton<SoundManager>.Instance.PlayBuilding(soundInfo.du);
                    break;
                case (uint)EResBuildType.Oil:
                    Singleton<SoundManager>.Instance.PlayBuilding(soundInfo.oil);
                    break;
            }
        }
        /// <summary>
        /// 显示建筑信息界面
        /// <param name="id">建筑id</param>
        /// <param name="index">资源建筑序号</param>
        /// </summary>
        public void ShowResBuilding(uint id, uint index)
        {
            // The level config gives the building's type, level and upgrade requirements. The slot
            // index selects the live build data holding the remaining and total upgrade time.
            BuildingLvlInfo buildLvlInfo = Singleton<ConfigManager>.Instance.BuildingLvlConfig.GetInfo(id);
            mLvl = buildLvlInfo.UpgradedLevel;
            mID = id;
            mIndex = index;
            mResType = buildLvlInfo.Type;
            mReqCmdCenterLvl = (int)buildLvlInfo.ReqCenterLevel;
            mReqIron = buildLvlInfo.ReqIron;
            mReqHeavyOil = buildLvlInfo.ReqOil;
            mReqNickel = buildLvlInfo.ReqLead;
            PlaySound();
            BuildData buildData = Singleton<RoleResBuildData>.Instance.GetResBuildData(index);
            mUpgradeSurplusTime = buildData.SurplusTime;
            mUpgradeSumTime = buildData.AllTime;
            Dictionary<uint, ResBuildingSumInfo> resBuildInfos = Singleton<ConfigManager>.Instance.ResBuildingSumConfig.GetInfoDict();
            // Indexing throws KeyNotFoundException if the resource type has no entry in the
            // summary config.
            ResBuildingSumInfo resBuildInfo = resBuildInfos[mResType];
            mIconSprite.atlas = AllAtlas.Instance.GetAtlas(resBuildInfo.icon);
            mIconSprite.spriteName = resBuildInfo.icon;
            // The current row and the after-upgrade row share one resource-type icon, so its atlas
            // is fetched once.
            UIAtlas resTypeIconAtlas = AllAtlas.Instance.GetAtlas(resBuildInfo.resIcon);
            mResTypeIcon.atlas = resTypeIconAtlas;
            mResTypeIcon.spriteName = resBuildInfo.resIcon;
            mUpResTypeIcon.atlas = resTypeIconAtlas;
            mUpResTypeIcon.spriteName = resBuildInfo.resIcon;
            mResourceRequireGo.Init(id);
            mTitleLabel.text = Singleton<ConfigManager>.Instance.ResBuildingSumConfig.GetInfo(mResType).name;

            mNameLabel.text = string.Format("{0}Lv.{1}", buildLvlInfo.Name, buildLvlInfo.UpgradedLevel);
            mProduceLabel.text = buildLvlInfo.desc;
            SetProduceAndCapacity(buildLvlInfo);
            // An AllTime of zero or less means no upgrade is running, so the label shows the
            // config upgrade time passed through GetBuildingUpAddTime. During an upgrade it shows
            // the stored total instead.
            if (buildData.AllTime <= 0)
            {
                mUpSumTimeLabel.text = Global.ToFormatTime(Singleton<RoleSciencesData>.Instance.GetBuildingUpAddTime(buildLvlInfo.UpgradeTime));
            }
            else
            {
                mUpSumTimeLabel.text = Global.ToFormatTime(buildData.AllTime);
            }

            // Runs before the state switch, so the button's enabled flag is set even if
            // SetUpgradeWidgetsState then hides it.
            SetIsSatisfyConditionUpgrade();

            // Any other state is logged and leaves the upgrade widgets as they were; the panel is
            // still shown.
            switch (buildData.State)
            {
                case BuildState.BuildState_Idle:
                    SetIdleInfo();
                    break;
                case BuildState.BuildState_LevelUp:
                    SetUpgradeInfo();
                    break;
                default :
                    Output.Error(string.Format("UIResBuilding.ShowResBuilding(), buildData.State={0} is error", (uint)buildData.State));
                    break;
            }

            Singleton<UIManager>.Instance.ShowUI(UIType.ResBuilding);
        }

        /// <summary>
        /// Current figures come from the ResProduceConfig entry keyed by the level-info ID. The
        /// upgrade rows get the current value plus the gain to the next level; for example,
        /// capacity 1000 now and 1500 next gives the arguments 1000 and 500. Values are cast to int
        /// before ResToUpString.
        /// </summary>
        private void SetProduceAndCapacity(BuildingLvlInfo lvlInfo)
        {
            //设置产量与容量
            Dictionary<uint, ResBuildingSumInfo> resBuildInfos = Singleton<ConfigManager>.Instance.ResBuildingSumConfig.GetInfoDict();
            ResBuildingSumInfo resBuildInfo = resBuildInfos[mResType];
            Dictionary<uint, ResourceInfo> reserveResourceInfos = Singleton<ConfigManager>.Instance.ResProduceConfig.GetInfoDict();
            ResourceInfo resourceInfo;
            // On a miss, resourceInfo stays null and all four labels end up empty.
            reserveResourceInfos.TryGetValue(lvlInfo.ID, out resourceInfo);
            ResourceInfo nextResourceInfo = GetBuildingNexLevelInfo(resourceInfo);

            string produce = string.Empty;
            string capacity = string.Empty;
            string upCapacity = string.Empty;
            string upProduce = string.Empty;
            if (null != resourceInfo)
            {
                produce = string.Format(resBuildInfo.produceFormat, Global.ResToUpString((int)resourceInfo.TotalResYie));

                capacity = string.Format(resBuildInfo.capacityFormat, Global.ResToUpString((int)resourceInfo.TotalResCap));
            }
            // When no next level exists, both upgrade rows are set to empty strings.
            if (null != resourceInfo && null != nextResourceInfo)
            {
                upCapacity = string.Format(resBuildInfo.upCapacityFormat, Global.ResToUpString((int)resourceInfo.TotalResCap), Global.ResToUpString((int)(nextResourceInfo.TotalResCap - resourceInfo.TotalResCap)));
                upProduce = string.Format(resBuildInfo.upProduceFormat, Global.ResToUpString((int)resourceInfo.TotalResYie), Global.ResToUpString((int)(nextResourceInfo.TotalResYie - resourceInfo.TotalResYie)));
            }
            mProduceLabel.text = produce;
            mCapacityLabel.text = capacity;
            mUpProduceLabel.text = upCapacity;
            mUpCapacityLabel.text = upProduce;
        }

        /// <summary>
        /// Scans every ResProduceConfig entry for the same ResYieType and a BuildingLevel one
        /// higher. Returns the first match in dictionary order, or null when there is none or the
        /// input is null.
        /// </summary>
        private ResourceInfo GetBuildingNexLevelInfo(ResourceInfo curLvlInfo)
        {
            if (null == curLvlInfo)
            {
                return null;
            }
            Dictionary<uint, ResourceInfo> reserveResourceInfos = Singleton<ConfigManager>.Instance.ResProduceConfig.GetInfoDict();
            foreach (ResourceInfo resourceInfo in reserveResourceInfos.Values)
            {
                if (curLvlInfo.ResYieType == resourceInfo.ResYieType && curLvlInfo.BuildingLevel + 1 == resourceInfo.BuildingLevel)
                {
                    return resourceInfo;
                }
            }
            return null;
        }

        /// <summary>
        /// Coarse countdown: subtracts the elapsed seconds and clamps at zero. Once 3600 or fewer
        /// seconds remain, it kills itself and starts the per-second timer. For example, 3650 left
        /// minus a 60-second tick gives 3590, which triggers the switch.
        /// </summary>
        void UpdateUpgradeProgressByMinute(int deltaSeconds)
        {
            mUpgradeSurplusTime -= deltaSeconds;
            if (mUpgradeSurplusTime < 0)
            {
                mUpgradeSurplusTime = 0;
            }
            if (mUpgradeSurplusTime <= 60 * 60)
            {
                Singleton<TimerManager>.Instance.KillTimer(UpdateUpgradeProgressByMinute);
                Singleton<TimerManager>.Instance.CreateTimer(UpdateUpgradeProgressBySecond, 0.1f, 1f);
            }
            SetUpgradeProgress();
        }

        /// <summary>
        /// Kills itself when the remaining time reaches zero. The label and slider still update on
        /// that last tick.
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

        private void SetUpgradeProgress()
        {
            mUpSurplusTimeLabel.text = Global.ToFormatTime(mUpgradeSurplusTime);
            // mUpgradeSumTime comes only from build data; the timers never change it.
            mUpSurplusTimeSlider.value = Global.SurplusTimeToPercent(mUpgradeSurplusTime, mUpgradeSumTime);
        }

        /// <summary>
        /// 设置是否满足条件升级
        /// </summary>
        private void SetIsSatisfyConditionUpgrade()
        {
            // UpdateRes refreshes the requirement widget for the current mID before IsResEnough is
            // read.
            mResourceRequireGo.UpdateRes(mID);
            SetUpgradeButtonEnabled(mResourceRequireGo.IsResEnough());
        }

        private void SetUpgradeButtonEnabled(bool flag)
        {
            mUpgradeButton.isEnabled = flag;
        }

        /// <summary>
        /// At level 0, or at or above the type's MaxLevel, all four upgrade widgets are hidden
        /// whatever the argument. Otherwise true shows only the upgrade button, and false shows the
        /// slider with cancel and quicken. mLvl is unsigned, so the first check holds only at
        /// exactly 0.
        /// </summary>
        private void SetUpgradeWidgetsState(bool upButtonIsActive)
        {
            BuildingLvlInfo lvlInfo = Singleton<ConfigManager>.Instance.BuildingLvlConfig.GetInfo(mID);
            uint maxLvl = Singleton<ConfigManager>.Instance.ResBuildingSumConfig.GetInfo(lvlInfo.Type).MaxLevel;
            if (mLvl <= 0)
            {
                //升到1级时，没升级滚动条与升级按钮显示
                mUpSurplusTimeSlider.gameObject.SetActive(false);
                mUpgradeButton.gameObject.SetActive(false);
                mCancelUpButton.gameObject.SetActive(false);
                mQuickenUpButton.gameObject.SetActive(false);
            }
            else if (mLvl >= maxLvl)
            {
                //满级时，滚动进度条与升级按钮不可见
                mUpSurplusTimeSlider.gameObject.SetActive(false);
                mUpgradeButton.gameObject.SetActive(false);
                mCancelUpButton.gameObject.SetActive(false);
                mQuickenUpButton.gameObject.SetActive(false);
            }
            else
            {
                //未满级
                mUpSurplusTimeSlider.gameObject.SetActive(!upButtonIsActive);
                mUpgradeButton.gameObject.SetActive(upButtonIsActive);
                mCancelUpButton.gameObject.SetActive(!upButtonIsActive);
                mQuickenUpButton.gameObject.SetActive(!upButtonIsActive);
            }
        }
        /// <summary>
        /// 设置闲置状态信息
        /// </summary>
        private void SetIdleInfo()
        {
            // While idle, the remove button is hidden for DU buildings and shown for any other
            // type.
            if (mResType != (uint)EResBuildType.DU)
            {
                mRemoveButton.gameObject.SetActive(true);
            }
            else
            {
                mRemoveButton.gameObject.SetActive(false);
            }
            SetUpgradeWidgetsState(true);
            // Stops any countdown still running from an earlier upgrade state.
            Singleton<TimerManager>.Instance.KillTimer(UpdateUpgradeProgressByMinute);
            Singleton<TimerManager>.Instance.KillTimer(UpdateUpgradeProgressBySecond);
        }

        /// <summary>
        /// 设置升级状态信息
        /// </summary>
        private void SetUpgradeInfo()
        {
            // Removal is not offered while an upgrade is running.
            mRemoveButton.gameObject.SetActive(false);
            SetUpgradeWidgetsState(false);
            // More than 3600 seconds left starts the timer created with 60f, 60f, which later
            // hands over to the 0.1f, 1f timer. With 3600 or fewer left, the latter starts
            // directly.
            if (mUpgradeSurplusTime > 3600)
            {
                Singleton<TimerManager>.Instance.CreateTimer(UpdateUpgradeProgressByMinute, 60f, 60f);
            }
            else
            {
                Singleton<TimerManager>.Instance.CreateTimer(UpdateUpgradeProgressBySecond, 0.1f, 1f);
            }
            SetUpgradeProgress();
        }

        /// <summary>
        /// 升级返回
        /// </summary>
        public void UpgradeBack(uint index)
        {
            // The area UI is told in every case, even when this panel is closed or showing another
            // slot.
            BuildData buildData = Singleton<RoleResBuildData>.Instance.GetResBuildData(index);
            Singleton<UIManager>.Instance.ResBuildAreaUI.UpgradeBack(buildData);
            // Only a reply for the slot on display refreshes the panel and hides the Wait popup.
            if (Singleton<UIManager>.Instance.IsShow(UIType.ResBuilding) && index == mIndex)
            {
                mUpgradeSurplusTime = buildData.SurplusTime;
                mUpgradeSumTime = buildData.AllTime;
                mUpSumTimeLabel.text = Global.ToFormatTime(buildData.AllTime);
                SetUpgradeInfo();
                Singleton<PopupManager>.Instance.HidePopup(PopupType.Wait);
            }
        }

        /// <summary>
        /// 取消升级返回
        /// </summary>
        public void CancelUpgradeBack(BuildData buildData)
        {
            // Unlike UpgradeBack, there is no slot check here. Any cancel reply while the panel is
            // showing resets it to idle.
            Singleton<UIManager>.Instance.ResBuildAreaUI.CancelUpgradeBack(buildData);
            if (Singleton<UIManager>.Instance.IsShow(UIType.ResBuilding))
            {
                Singleton<PopupManager>.Instance.HidePopup(PopupType.Wait);
                SetIdleInfo();
                ResetUpgradeTime(buildData);
            }
        }

        /// <summary>
        /// 升级成功返回
        /// </summary>
        public void UpgradeSuccess(uint oldID, BuildData buildData)
        {
            // Matching both the old config ID and the slot index ties the reply to the building on
            // display.
            if (Singleton<UIManager>.Instance.IsShow(UIType.ResBuilding) && oldID == mID && buildData.ResIndex == mIndex)
            {
                // Clears the upgrade times on the passed build data before it is forwarded below.
                buildData.AllTime = 0;
                buildData.SurplusTime = 0;
                // mID now holds the upgraded config ID, so later requests and the requirement
                // widget use the new level.
                mID = buildData.Id;
                BuildingLvlInfo buildLvlInfo = Singleton<ConfigManager>.Instance.BuildingLvlConfig.GetInfo(buildData.Id);

                mLvl = buildLvlInfo.UpgradedLevel;
                mReqCmdCenterLvl = (int)buildLvlInfo.ReqCenterLevel;
                mReqIron = buildLvlInfo.ReqIron;
                mReqHeavyOil = buildLvlInfo.ReqOil;
                mReqNickel = buildLvlInfo.ReqLead;
                mNameLabel.text = string.Format("{0}Lv.{1}", buildLvlInfo.Name, buildLvlInfo.UpgradedLevel);

                // The new level is idle, so the label shows the next upgrade's config time
                // adjusted by GetBuildingUpAddTime.
                mUpSumTimeLabel.text = Global.ToFormatTime(Singleton<RoleSciencesData>.Instance.GetBuildingUpAddTime(buildLvlInfo.UpgradeTime));
                SetProduceAndCapacity(buildLvlInfo);

                SetIsSatisfyConditionUpgrade();
                mResourceRequireGo.UpdateRes(mID);
                SetIdleInfo();

                mReqResGroundGO.SetResBuildingFullLvlTips(mID);
            }
            Singleton<UIManager>.Instance.ResBuildAreaUI.UpgradeSuccess(oldID, buildData);
        }

        /// <summary>
        /// 拆除成功
        /// </summary>
        public void RemoveSuccess(uint resIndex)
        {
            // Goes back to the main UI, since the building this panel showed has been removed.
            Singleton<PopupManager>.Instance.HidePopup(PopupType.Wait);
            Singleton<UIManager>.Instance.ShowUI(UIType.Main);
            Singleton<UIManager>.Instance.ResBuildAreaUI.RemoveSuccess(resIndex);
        }

        /// <summary>
        /// Re-checks now if the panel is visible; otherwise the check waits for the next Show
        /// through mDataChanged.
        /// </summary>
        void CmdCenterLvlChanged()
        {
            if (Singleton<UIManager>.Instance.IsShow(UIType.ResBuilding))
            {
                SetIsSatisfyConditionUpgrade();
            }
            else
            {
                mDataChanged = true;
            }
        }
        void OwnResChanged()
        {
            if (Singleton<UIManager>.Instance.IsShow(UIType.ResBuilding))
            {
                SetIsSatisfyConditionUpgrade();
            }
            else
            {
                mDataChanged = true;
            }
        }

        /// <summary>
        /// Shows the config upgrade time for the build data's ID through GetBuildingUpAddTime, as
        /// ShowResBuilding does for an idle building.
        /// </summary>
        void ResetUpgradeTime(BuildData buildData)
        {
            BuildingLvlInfo buildLvlInfo = Singleton<ConfigManager>.Instance.BuildingLvlConfig.GetInfo(buildData.Id);
            mUpSumTimeLabel.text = Global.ToFormatTime(Singleton<RoleSciencesData>.Instance.GetBuildingUpAddTime(buildLvlInfo.UpgradeTime));
        }
    }
}
