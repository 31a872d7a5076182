/*
 * Drives the command center panel: it shows the building's level info, the resources and time an
 * upgrade needs, and, while an upgrade runs, a countdown label and progress slider. FillBuildData
 * reads the building's state from RoleBuildsData, and FillBuildConfigData switches the panel to
 * the idle or the upgrade layout. Button clicks send build, upgrade, cancel and speed-up requests
 * through NetworkClient behind a wait popup. Replies arrive through the handlers registered in
 * RegisterEvent and through the public BuildUpSuccess, which re-read building data and switch
 * layouts again. During an upgrade a minute-level timer counts down until an hour remains, then a
 * per-second timer runs to zero.
 */
using UnityEngine;
using Common;
using Data;
using Config;
using Network;

namespace UILogic
{
  public class UICmdCenter : UIBase
  {
    public UnityEngine.GameObject NewbieHighlightUpgrade;
    public UnityEngine.GameObject NewbieClickUpgrade;
    public UnityEngine.GameObject NewbieHighlightQuicken;
    public UnityEngine.GameObject NewbieClickQuicken;
    public UnityEngine.GameObject NewbieHighlightClose;
    public UnityEngine.GameObject NewbieClickClose;
    
    public UISlider		        mUpgradeSurplusTimeSlider;
    public UIButton				    mCloseButton;
    public UIButtonEx				  mUpgradeButton;
    public UIButton				    mCancelUpgradeButton;
    public UIButton				    mQuickenUpgradeButton;
    public UIButton				    mBuildButton;
    public UILabel				    mLvlLabel;
    public UILabel				    mNameLabel;
    public UILabel				    mSketchLabel;
    public UILabel				    mUpgradeTimeLabel;
    public UILabel				    mUpgradeSurplusTimeLabel;
    public UILabel				    mDescriptionLabel;
    public UIToggleEx			    mBuildToggle;
    public UIToggleEx	          mDescToggle;
    public UISprite             mBuildContentSprite;
    public UISprite             mDescContentSprite;
    public BuildingGroundGO		  mReqResGroundGO;
    public BuildingUpdateRequireGO mResReqGO;

    /// <summary>
    /// Level data copied from the config in FillBuildConfigData and BuildUpSuccess; mLvl 0 selects
    /// the build layout in SetUpgradeWidgetsState.
    /// </summary>
    private uint				        mBuildingID;
    private uint				        mLvl;
    private uint				        mReqIron;
    private uint				        mReqHeavyOil;
    private uint				        mReqNickel;
	//剩余时间
    private long				        mUpgradeSurplusTime = 0;
	//总共时间
    private long				        mUpgradeSumTime = 0;

    /// <summary>
    /// Set when resources change while the panel is hidden; Show consumes it so the upgrade button
    /// is re-checked on the next open.
    /// </summary>
    bool mDataChanged;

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
      UIEventListenerEx.Get(mCancelUpgradeButton.gameObject).onClick = OnClickCancel;
      UIEventListenerEx.Get(mQuickenUpgradeButton.gameObject).onClick = OnClickQuicken;
      UIEventListenerEx.Get(mBuildButton.gameObject).onClick = OnClickBuild;
    }

    public override void Reset()
    {
      // Clears only the time values and text labels; running timers and button states are handled
      // by SetIdleInfo and SetUpgradeInfo.
      mUpgradeSurplusTime = 0L;
      mUpgradeSumTime = 0L;
      mLvlLabel.text = string.Empty;
      mSketchLabel.text = string.Empty;
      mUpgradeSurplusTimeLabel.text = string.Empty;
      mDescriptionLabel.text = string.Empty;
    }

    public override void RegisterEvent()
    {
      // Upgrade and cancel replies are subscribed for the command center index only, so other
      // buildings' replies do not reach these handlers.
      EventManager.Instance.AddUpBuildBack(EBuildingIndex.CmdCenter, UpgradeBack);
      EventManager.Instance.AddCancelUpBuildBack(EBuildingIndex.CmdCenter, CancelUpgradeBack);
      EventManager.Instance.AddOwnResChanged(OwnResChanged);
      EventManager.Instance.AddUpdateUpgradeTimeChanged(UpdateUpdrade);
    }

    // 点击关闭
    private void OnClickClose(GameObject go)
    {
      UIManager.Instance.ShowUI(UIType.Main);
    }

    // 点击升级
    private void OnClickUpgrade(GameObject go)
    {
      AskUpBuilding();
    }

    // 点击取消
    private void OnClickCancel(GameObject go)
    {
      // PopupComfirmCancel is passed as the confirm callback, so the cancel request is sent only
      // after the player confirms.
      Global.ComfirmCancelUpgrade(PopupComfirmCancel);
    }

    // 点击加速
    private void OnClickQuicken(GameObject go)
    {
      SpeedPopupTips();
    }

    private void SpeedPopupTips()
    {
      // The popup takes total and remaining seconds from the live BuildData, not from this panel's
      // countdown fields.
      BuildData buildData = RoleBuildsData.Instance.GetBuildData(EBuildingIndex.CmdCenter);

      SpeedInfo info = new SpeedInfo();

      info.type = SpeedType.Building_Speed;
      info.totalTime = buildData.AllTime;
      info.currentTime = buildData.SurplusTime;
      PopupManager.Instance.SpeedPopup.OpenShowType(info, SendSpeedMsg);
    }

    void SendSpeedMsg(SpeedInfo info)
    {
      BuildData buildData = RoleBuildsData.Instance.GetBuildData(EBuildingIndex.CmdCenter);

      // The speed popup is closed first; a gold speed-up then goes through PopupComfirmQuickenUp
      // with a null sender, while an item speed-up sends the chosen item id and count.
      PopupManager.Instance.HidePopup(PopupType.Speed);

      if (info.goldSpeed == true)
      {
        PopupComfirmQuickenUp(null);

        return;
      }

      NetworkClient.Instance.SendMsgBuildingUpQuickenByItem(buildData.CellID, 0, info.itemId, info.itemCount);
    }

    private void OnClickBuild(GameObject go)
    {
      AskUpBuilding();
    }

    // 确认取消
    private void PopupComfirmCancel(GameObject go)
    {
      PopupManager.Instance.HidePopup(PopupType.TwoButton);
      BuildData bData = RoleBuildsData.Instance.GetBuildData(EBuildingIndex.CmdCenter);
      // An idle building has nothing to cancel, so neither the request nor the wait popup is sent.
      if (bData.State == BuildState.BuildState_Idle)
      {
        return;
      }

      NetworkClient.Instance.SendMsgBuildingUpCancel(bData.CellID, 0, bData.Id);
      PopupManager.Instance.ShowPopup(PopupType.Wait);
    }

    // 确认加速
    private void PopupComfirmQuickenUp(GameObject go)
    {
      PopupManager.Instance.HidePopup(PopupType.TwoButton);
      BuildData bData = RoleBuildsData.Instance.GetBuildData(EBuildingIndex.CmdCenter);
      // The two-button popup is hidden on this path too; an idle building sends no speed-up
      // request.
      if (bData.State == BuildState.BuildState_Idle)
      {
        return;
      }

      PopupManager.Instance.ShowPopup(PopupType.Wait);
      NetworkClient.Instance.SendMsgBuildingUpQuicken(bData.CellID, 0);
    }

    public override void Show()
    {
      base.Show();

      // Applies a resource change that arrived while hidden; OwnResChanged refreshes the button
      // only when UIManager reports the panel as shown.
      if (mDataChanged)
      {
        OwnResChanged();
        mDataChanged = false;
      }
      //升级界面重新计算升级时间
      ResetUpgradeTime();

      // Every open starts on the build tab.
      SetTabSelectedState(true);

      mReqResGroundGO.SetBuildingFullLvlTips(EBuildingIndex.CmdCenter);
    }

    // 切换选项卡时候，设置选项卡状态
    private void SetTabSelectedState(bool isBuild)
    {
      mBuildToggle.value = isBuild;
      mDescToggle.value  = !isBuild;
      mBuildContentSprite.gameObject.SetActive(isBuild);
      mDescContentSprite.gameObject.SetActive(!isBuild);
    }

    // 请求升级
    private void AskUpBuilding()
    {
      // Both the upgrade and the build button send this request; the wait popup is hidden again in
      // UpgradeBack.
      PopupManager.Instance.ShowPopup(PopupType.Wait);
      BuildData bData = RoleBuildsData.Instance.GetBuildData(EBuildingIndex.CmdCenter);

      NetworkClient.Instance.SendMsgBuildingUp(bData.CellID, 0, bData.Id);
    }

    //设置建筑数据
    public void FillBuildData()
    {
      BuildData bData = RoleBuildsData.Instance.GetBuildData(EBuildingIndex.CmdCenter);

      FillBuildConfigData(bData.State, bData.SurplusTime, bData.AllTime);
    }

    // 从配置文件获取数据
    private void FillBuildConfigData(BuildState state, long surplusTime, long allTime)
    {
      // 建筑的配置信息
      BuildingLvlInfo bInfo = RoleBuildsData.Instance.GetBuildLvlInfo(EBuildingIndex.CmdCenter);

      mBuildingID    = bInfo.ID;
      mLvl           = bInfo.UpgradedLevel;
      mReqIron       = bInfo.ReqIron;
      mReqHeavyOil   = bInfo.ReqOil;
      mReqNickel     = bInfo.ReqLead;
      mUpgradeSurplusTime  = surplusTime;
      // When idle, allTime is adjusted through GetBuildingUpAddTime; during an upgrade the total
      // is kept as given. SetIdleInfo later zeroes it for the idle layout, so there it only
      // affects the label set just below.
      mUpgradeSumTime      = state == BuildState.BuildState_Idle ? RoleSciencesData.Instance.GetBuildingUpAddTime(allTime) : allTime; 
 
      mLvlLabel.text		= string.Format("{0}Lv.{1}", bInfo.Name, bInfo.UpgradedLevel);
      mNameLabel.text		= bInfo.Name;
      mSketchLabel.text		= bInfo.desc;

      mResReqGO.Init (mBuildingID);
      // A total of zero or less falls back to the config upgrade time, adjusted the same way; e.g.
      // an idle building whose AllTime is 0 shows the adjusted config time.
      if (mUpgradeSumTime <= 0)
      {
        mUpgradeTimeLabel.text = Global.ToFormatTime(RoleSciencesData.Instance.GetBuildingUpAddTime(bInfo.UpgradeTime));
      }
      else
      {    
        mUpgradeTimeLabel.text = Global.ToFormatTime(mUpgradeSumTime);
      }
      
      mDescriptionLabel.text	= Common.Singleton<ConfigManager>.Instance.SingleConfig.GetInfo().cmdCenterDesc;

      SetIsSatisfyConditionUpgrade();

      // Only idle and level-up are handled; any other state is logged and leaves the layout and
      // timers as they were.
      switch (state)
      {
        case BuildState.BuildState_Idle:
          SetIdleInfo();
          break;
        case BuildState.BuildState_LevelUp:
          SetUpgradeInfo();
          break;
        default:
          Common.Output.Error(string.Format("UICmdCenter.FillConfigData(), state={0} is error", state));
          break;
      }
    }

    private void UpdateUpdrade()
    {
		BuildingLvlInfo bInfo = RoleBuildsData.Instance.GetBuildLvlInfo(EBuildingIndex.CmdCenter);
        if (bInfo == null)
        {
			  return;
		  }

      // Same label rule as ResetUpgradeTime: the running total if positive, otherwise the adjusted
      // config time.
      if (mUpgradeSumTime <= 0)
      {
        mUpgradeTimeLabel.text = Global.ToFormatTime(RoleSciencesData.Instance.GetBuildingUpAddTime(bInfo.UpgradeTime));
      }
      else
      {    
        mUpgradeTimeLabel.text = Global.ToFormatTime(mUpgradeSumTime);
      }
    }
    
    // 更新升级进度（分钟级更新）
    private void UpdateUpgradeProgressByMinute(int deltaSeconds)
    {
      // Subtracts the elapsed seconds and clamps at zero; once an hour or less remains it hands
      // over to the per-second timer. E.g. 3700 seconds left with a 60-second tick gives 3640,
      // still above 3600, and the next tick gives 3580 and switches.
      mUpgradeSurplusTime -= deltaSeconds;
	  if(mUpgradeSurplusTime < 0)
	  {
		  mUpgradeSurplusTime = 0;
	  }

      if (mUpgradeSurplusTime <= 60 * 60)
      {
        TimerManager.Instance.KillTimer(UpdateUpgradeProgressByMinute);
        // The minute timer is killed before the per-second timer is created so only one countdown
        // runs.
        TimerManager.Instance.CreateTimer(UpdateUpgradeProgressBySecond, 0.1f, 1f);
      }
      SetUpgradeProgress();
    }

    // 更新升级进度（秒级更新)
    private void UpdateUpgradeProgressBySecond(int deltaSeconds)
    {
      mUpgradeSurplusTime -= deltaSeconds;
	  if(mUpgradeSurplusTime < 0)
	  {
		  mUpgradeSurplusTime = 0;
	  }

      // At zero the per-second timer stops itself; this callback does not change the layout.
      if (mUpgradeSurplusTime <= 0)
      {
        mUpgradeSurplusTime = 0;
        TimerManager.Instance.KillTimer(UpdateUpgradeProgressBySecond);
      }
      SetUpgradeProgress();
    }

    // 升级进度
    private void SetUpgradeProgress()
    {
      mUpgradeSurplusTimeLabel.text	= Global.ToFormatTime(mUpgradeSurplusTime);
      // The slider value comes from Global.SurplusTimeToPercent with the remaining and total
      // seconds.
      mUpgradeSurplusTimeSlider.value	= Global.SurplusTimeToPercent(mUpgradeSurplusTime, mUpgradeSumTime);
    }

    private void SetIsSatisfyConditionUpgrade()
    {
      // 是否满足升级条件
      mResReqGO.UpdateRes(mBuildingID);

      // UpdateRes runs first so IsResEnough checks against the current building id; the button is
      // enabled only when resources suffice.
      SetUpgradeButtonEnabled(mResReqGO.IsResEnough());
    }

    // 设置升级按钮的可用性
    public void SetUpgradeButtonEnabled(bool flag) 
    {
      mUpgradeButton.isEnabled = flag;
    }

    // 设置升级控件部分的状态
    private void SetUpgradeWidgetsState(bool upgradeButtonIsActive)
    {
      // Level 0 gives the build layout: upgrade button and slider hidden, build, cancel and
      // quicken buttons shown. Otherwise the flag switches between the upgrade button alone and
      // the slider with cancel and quicken.
      if (mLvl <= 0)
      {
        // 设置升级进度部分是否可视
        mUpgradeSurplusTimeSlider.gameObject.SetActive(false);
        mUpgradeButton.gameObject.SetActive(false);
        mCancelUpgradeButton.gameObject.SetActive(true);
        mQuickenUpgradeButton.gameObject.SetActive(true);
        mBuildButton.gameObject.SetActive(true);
      }
      else
      {
        // 设置升级进度部分是否可视
        mUpgradeSurplusTimeSlider.gameObject.SetActive(!upgradeButtonIsActive);
        mUpgradeButton.gameObject.SetActive(upgradeButtonIsActive);
        mCancelUpgradeButton.gameObject.SetActive(!upgradeButtonIsActive);
        mQuickenUpgradeButton.gameObject.SetActive(!upgradeButtonIsActive);
        mBuildButton.gameObject.SetActive(false);
      }
    }

    // 设置成空闲的状态
    private void SetIdleInfo()
    {
      // Zeroing both times makes later label refreshes show the adjusted config time; both timers
      // are killed because either may be running.
      mUpgradeSurplusTime = 0;
      mUpgradeSumTime = 0;

      SetUpgradeWidgetsState(true);

      TimerManager.Instance.KillTimer(UpdateUpgradeProgressByMinute);
      TimerManager.Instance.KillTimer(UpdateUpgradeProgressBySecond);
    }

    // 设置成升级的状态  
    private void SetUpgradeInfo()
    {
      SetUpgradeWidgetsState(false);

      // More than 3600 seconds left starts the minute-level timer; otherwise any minute timer is
      // killed and the per-second timer starts.
      if (mUpgradeSurplusTime > 60 * 60)
      {
        TimerManager.Instance.CreateTimer(UpdateUpgradeProgressByMinute, 60, 60);
      }
      else
      {
        TimerManager.Instance.KillTimer(UpdateUpgradeProgressByMinute);
        TimerManager.Instance.CreateTimer(UpdateUpgradeProgressBySecond, 0.1f, 1f);
      }

      SetUpgradeProgress();
    }

    // 升级返回
    private void UpgradeBack(uint cellID)
    {
      PopupManager.Instance.HidePopup(PopupType.Wait);
      BuildData bData = RoleBuildsData.Instance.GetBuildData(EBuildingIndex.CmdCenter);

      // The countdown restarts from the refreshed BuildData, and the label shows AllTime without
      // the science adjustment.
      mUpgradeSurplusTime = bData.SurplusTime;
      mUpgradeSumTime     = bData.AllTime;

      mUpgradeTimeLabel.text	= Global.ToFormatTime(bData.AllTime);

      SetUpgradeInfo();
      LuaScript.CallLuaMethod.Instance.CmdCenterUpBack();
    }

    // 取消升级返回
    private void CancelUpgradeBack()
    {
      SetIdleInfo();
      PopupManager.Instance.HidePopup(PopupType.Wait);

      // Runs after SetIdleInfo zeroed the total, so the label shows the adjusted config time.
      ResetUpgradeTime();
    }

    //升级成功
    public void BuildUpSuccess(uint cellID,uint newID)
    {
      // Only cell id 5 is handled; any other id returns at once.
      if(cellID != 5)
      {
        return;
      }
      

      // 建筑的配置信息
      BuildingLvlInfo bInfo = ConfigManager.Instance.BuildingLvlConfig.GetInfo(newID);

      mBuildingID = newID;
      mLvl = bInfo.UpgradedLevel;
      mReqIron = bInfo.ReqIron;
      mReqHeavyOil = bInfo.ReqOil;
      mReqNickel = bInfo.ReqLead;
      mLvlLabel.text = string.Format("{0}Lv.{1}", bInfo.Name, bInfo.UpgradedLevel);
      mSketchLabel.text = bInfo.desc;
      mUpgradeTimeLabel.text = Global.ToFormatTime(RoleSciencesData.Instance.GetBuildingUpAddTime(bInfo.UpgradeTime));

      SetIsSatisfyConditionUpgrade();
      // Button state is checked against the new building id before the panel goes idle.
      SetIdleInfo();

      mReqResGroundGO.SetBuildingFullLvlTips(EBuildingIndex.CmdCenter);

      LuaScript.CallLuaMethod.Instance.CmdCenterUpSuccess();
    }

    //拥有资源改变
    private void OwnResChanged()
    {
      // While the panel is hidden the change is only flagged for Show.
      if(UIManager.Instance.IsShow(UIType.CmdCenter))
      {
        SetIsSatisfyConditionUpgrade();
      }
      else
      {
        mDataChanged = true;
      }

    }

    //重新计算升级时间
    private void ResetUpgradeTime()
    {
      BuildingLvlInfo bInfo = RoleBuildsData.Instance.GetBuildLvlInfo(EBuildingIndex.CmdCenter);
      if (bInfo == null)
      {
        return;
      }

      if (mUpgradeSumTime <= 0)
      {
        mUpgradeTimeLabel.text = Global.ToFormatTime(RoleSciencesData.Instance.GetBuildingUpAddTime(bInfo.UpgradeTime));
      }
      else
      {    
        mUpgradeTimeLabel.text = Global.ToFormatTime(mUpgradeSumTime);
      }
    }
  }
}
