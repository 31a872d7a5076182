/*
 * Controls one building slot in the resource area: its 3D model, its floating UI and the click
 * highlight. Create builds these pieces for a cell. SetData fills them from build data and starts
 * a countdown timer while upgrading, and Demolition clears them again. OnClick makes the model
 * pulse, then after a configured delay opens either the upgrade panel or the build panel,
 * depending on whether a building ID is set; CanClick is false in between.
 */
using Common;
using Config;
using Data;
using System;
using UILogic;
using UnityEngine;

namespace Logic 
{
	// 资源区建筑物
	public class ResAreaBuilding : MonoBehaviour 
	{
		// 建筑物模型
		public ResAreaBuildingModel BuildingModel;
		// 建筑物UI
		public ResAreaBuildingUI BuildingUI;
		// 模型闪烁
		public ModelTwinkle ModelTwinkle;

		// 剩余时间
		private long m_surplusTime;
		// 总时间
		private long m_sumTime;

		// 建筑物ID
		private uint m_buildingID;
		// 建筑物下标
		private uint m_buildingIndex;
		// 格子下标
		private uint m_resCellID;

		// 是否可以点击
		private bool m_canClick = true;


		/// <summary>
		/// Read by ResAreaBuildingManager.HaveBuildingOnClick to tell whether any building is
		/// between its click and its panel opening.
		/// </summary>
		public bool CanClick
		{
			get { return m_canClick; }
		}

		// Use this for initialization
		private void Start () 
		{
		
		}
		
		// 初始化
		public void Create(uint resCellID)
		{
			BuildingModel.Create(resCellID);
			BuildingUI.Create();
			ModelTwinkle.Create();

			m_resCellID = resCellID;
		}

		// 设置数据
		public void SetData(BuildData data)
		{
			// 读表
			BuildingLvlInfo info = ConfigManager.Instance.BuildingLvlConfig.GetInfo(data.Id);
			
			// 建筑模型
			if (BuildingModel.ExistsModel == false) {
				// The building model is created only once, and later data updates keep it. Refresh
				// runs afterwards so that the pulse also covers the new meshes.
				BuildingModel.CreateBuildingModel(info.Type);
				
				// 闪烁
				ModelTwinkle.Refresh();
			}
			
			// UI设置
			BuildingUI.SetName(info.Name);
			BuildingUI.SetLevel(info.UpgradedLevel);
			BuildingUI.SetNameVisible(true);
			BuildingUI.SetLevelVisible(true);

			// 非升级状态
			if (data.State == BuildState.BuildState_Normal) {	
				
				BuildingUI.SetProgressbarVisible(false);
				
				// 定时器
				TimerManager.Instance.KillTimer(UpdateProgressByMinute);
				// Both progress timers are stopped because either one may still be running from an
				// earlier upgrade.
				TimerManager.Instance.KillTimer(UpdateProgressBySecond);
			}
			
			// 升级状态
			if (data.State == BuildState.BuildState_LevelUp) {
				
				// With more than an hour left the bar refreshes per minute, otherwise per second;
				// UpdateProgressByMinute switches over once the remainder reaches 3600 s.
				BuildingUI.SetProgressbarVisible(true);
				
				// 升级总时间
				m_sumTime = data.AllTime;	
				// 升级剩余时间
				m_surplusTime = data.SurplusTime;	
				
				// 详细模式
				if (m_surplusTime > 3600) {
					// 设置为每分钟刷新
					TimerManager.Instance.CreateTimer(UpdateProgressByMinute, 60F, 60F);
				}
				else {
					// 设置为每秒钟刷新
					TimerManager.Instance.CreateTimer(UpdateProgressBySecond, 0.1F, 1F);
				}
				BuildingUI.SetUpgradeProcess(m_surplusTime, m_sumTime);
			} 
			
			// 设置新的下标和ID
			m_buildingID = data.Id;
			m_buildingIndex = data.ResIndex;
		}
		
		// 拆除
		public void Demolition()
		{
			// 清除模型
			if (BuildingModel.ExistsModel) {
				BuildingModel.DestroyBuildingModel();

				// 闪烁
				ModelTwinkle.Refresh();
			}
			
			// 清除UI
			BuildingUI.SetNameVisible(false);
			BuildingUI.SetLevelVisible(false);
			BuildingUI.SetProgressbarVisible(false);
			
			// 清理ID和下标，这样点击弹出的就是建造
			m_buildingID = 0;
			m_buildingIndex = 0;
		}

		// 点击事件
		public void OnClick()
		{
			// 变白闪烁
			ModelTwinkle.SetEnabled(true);
			
			ModelTwinkleInfo info = ConfigManager.Instance.ModelTwinkleConfig.GetInfo();
			// ShowTips runs once the configured twinkle time has passed; it ends the pulse and
			// sets CanClick back to true.
			TimerManager.Instance.CreateTimer(ShowTips, (float)info.time, 0);

			// 不可再点击
			m_canClick = false;
		}
		
		// 显示消息框
		private void ShowTips(int deltaSeconds)
		{
			// 暂停闪烁
			ModelTwinkle.SetEnabled(false);
			
			if (m_buildingID != 0) {
				// 升级UI
				UIManager.Instance.ResBuildingUI.ShowResBuilding(m_buildingID, m_buildingIndex);
			}
			else {
				// 创建建筑
				ResAreaBuildingInfo info = ConfigManager.Instance.ResAreaBuildingConfig.GetInfo(m_resCellID);
				// With no building here, the cell's type from ResAreaBuildingConfig is passed to
				// the build panel as an ECreateResType.
				UIManager.Instance.BuildResUI.ShowBuildRes((ECreateResType)info.CellType, m_resCellID);
			}		
			
			// 镜头能拖动
			m_canClick = true;
		}

		// 更新进度(每分钟)
		private void UpdateProgressByMinute(int deltaSeconds)
		{
			m_surplusTime -= deltaSeconds;
			
			// 防止因为时间不同步而出现的负数问题
			if (m_surplusTime < 0) {
				m_surplusTime = 0;
			}

			// 当小于1小时时，才切换成每秒刷新
			if (m_surplusTime <= 3600) {
				// 关闭定时器，重建定时器
				TimerManager.Instance.KillTimer(UpdateProgressByMinute);
				// Example: 3650 s left minus 60 gives 3590, so in this call the per-minute timer
				// is replaced by the per-second one.
				TimerManager.Instance.CreateTimer(UpdateProgressBySecond, 0.1F, 1F);
			}

			BuildingUI.SetUpgradeProcess(m_surplusTime, m_sumTime);
		}

		// 更新进度(每秒)
		private void UpdateProgressBySecond(int deltaSeconds)
		{
			m_surplusTime -= deltaSeconds;
			
			// 防止因为时间不同步而出现的负数问题
			if (m_surplusTime < 0) {
				m_surplusTime = 0;
			}
			
			// 时间到了，关闭定时器
			if (m_surplusTime <= 0) {
				m_surplusTime = 0;
				TimerManager.Instance.KillTimer(UpdateProgressBySecond);	
			}
			
			BuildingUI.SetUpgradeProcess(m_surplusTime, m_sumTime);
		}
	}
}
