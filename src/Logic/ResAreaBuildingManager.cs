/*
 * Owns every ResAreaBuilding, one per resource cell, keyed by the cell ID. Init first creates
 * buildings for each cell whose unlock level the command centre has reached. It then applies the
 * player's common and special build data, creating any building that the data refers to and that
 * does not exist yet. Other code goes through SetBuildingData, DemolitionBuilding and GetBuilding,
 * and HaveBuildingOnClick reports whether any building is mid-click.
 */
using Common;
using Config;
using Data;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Logic 
{
	// 资源区建筑物管理器
	public class ResAreaBuildingManager : Singleton<ResAreaBuildingManager> 
	{
		// 建筑表，KEY为下标
		private Dictionary<uint, ResAreaBuilding> m_buildingDict = new Dictionary<uint, ResAreaBuilding>();

		public void Init()
		{
			// 检查解锁状态
			CheckUnlock();

			// 根据数据进行刷新
			RefreshByData();
		}

		// 检查解锁状态--读表
		public void CheckUnlock()
		{
			// 读基地等级数据
			uint cmdBuildingLvl = RoleBuildsData.Instance.GetBuildLvl(EBuildingIndex.CmdCenter);
			
			// 读表
			Dictionary<uint, ResAreaBuildingInfo> infoMap = ConfigManager.Instance.ResAreaBuildingConfig.GetInfoDict();
			foreach (ResAreaBuildingInfo info in infoMap.Values) {
				// 解锁创建
				if (cmdBuildingLvl >= info.UnlockLevel) {	
					uint resCellId = info.ResCellID;
					
					// Checking first lets CheckUnlock run again after the command centre levels up
					// and add only the newly unlocked cells.
					if (GetBuilding(resCellId) == null) {
						CreateBuilding(resCellId);
					}
				}
			}
		}
		
		// 根据数据进行刷新
		public void RefreshByData()
		{

			// 计算建筑数据
			List<BuildData> comBuildList = RoleResBuildData.Instance.GetComBuildDataList();
			foreach (BuildData data in comBuildList) {
				SetBuildingData(data);
			}
			
			// 特殊建筑数据
			List<BuildData> speBuildList = RoleResBuildData.Instance.GetSpeBuildDataList();
			foreach (BuildData data in speBuildList) {
				SetBuildingData(data);
			}
		}
		
		// 设置数据
		public void SetBuildingData(BuildData data) 
		{
			uint resCellId = data.ResCellID;
			ResAreaBuilding building = GetBuilding(resCellId);
			// 不存在，动态创建
			if (building == null) {
				// Data can create a building for a cell that CheckUnlock has not unlocked.
				building = CreateBuilding(resCellId);
			}
			
			building.SetData(data);
		}
		
		// 拆除建筑
		public void DemolitionBuilding(uint resCellID)
		{
			if (m_buildingDict.ContainsKey(resCellID)) {
				ResAreaBuilding building = m_buildingDict[resCellID];
				// The building object stays in the dictionary and only its model and labels are
				// cleared, so the cell can be built on again.
				building.Demolition();
			}
		}

		// 获取建筑物--通过resCellID
		public ResAreaBuilding GetBuilding(uint resCellID)
		{
			if (m_buildingDict.ContainsKey(resCellID)) {
				return m_buildingDict[resCellID];
			}
			return null;
		}
		
		// 创建建筑物
		private ResAreaBuilding CreateBuilding(uint resCellID)
		{
			if (m_buildingDict.ContainsKey(resCellID)) {
				// Returns null on a duplicate; both callers check GetBuilding first, so this
				// branch is reached only if that check is skipped.
				Output.Error("ResAreaBuildingManager.CreateBuilding() key " + resCellID + " already exists!");
				return null;
			}
			
			// 读表
			PrefabInfo prefabInfo = ConfigManager.Instance.PrefabConfig.GetInfo();
			// 加载预制
			GameObject prefab = ResourcesManager.LoadPrefab(prefabInfo.resAreaBuildingPrefab);		
			// 克隆
			GameObject newObj = UnityEngine.Object.Instantiate(prefab) as GameObject;
			// 设置父
			Transform newTransform = newObj.transform;
			// Buildings are parented under the manager, and the configured position and rotation
			// are applied as local values relative to it.
			newTransform.parent = this.transform;
			newTransform.localScale = Vector3.one;
			
			// 加载配置
			ResAreaBuildingInfo info = ConfigManager.Instance.ResAreaBuildingConfig.GetInfo(resCellID);
			// 读取位置
			Vector3 position = new Vector3((float)info.PositionX, (float)info.PositionY, (float)info.PositionZ);
			newTransform.localPosition = position;
			// 读取角度
			Quaternion rotation = new Quaternion();
			rotation.eulerAngles = new Vector3((float)info.RotationX, (float)info.RotationY, (float)info.RotationZ);		
			newTransform.localRotation = rotation;
			
			// 获取脚本
			ResAreaBuilding building = newObj.GetComponent<ResAreaBuilding>();
			building.Create(resCellID);
			
			// 加入缓存表
			m_buildingDict[resCellID] = building;
			return building;
		}
	
		// 是否有建筑物正在被点击
		public bool HaveBuildingOnClick()
		{
			foreach (ResAreaBuilding building in m_buildingDict.Values) {
				if (building.CanClick == false) {
					return true;
				}
			}
			
			return false;
		}

	}
}
