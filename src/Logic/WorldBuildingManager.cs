/*
 * Keeps one pooled WorldBuilding per map cell, keyed by cell ID, and syncs that set with a
 * rectangular view area and with the live cell data. RefurbishByStaticData drops buildings outside
 * the area. It then starts CreateStaticBuildings, which walks the rows and calls the private
 * CreateBuilding overload for Land, Sand and Rail cells. RefurbishByDynamicData prunes non-static
 * buildings that have left the watch area and adds player buildings that have entered it, with
 * their walls. The RefurbishBuildingState overloads set the collect, capture, alliance and shield
 * signs from role data. The public CreateBuilding and DestroyBuilding are the only code that moves
 * GameObjects in and out of the pool and the dictionary.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Common;
using Config;
using Data;

namespace Logic
{
	// 世界建筑管理类
	public class WorldBuildingManager : Singleton<WorldBuildingManager>
	{
		// Key是CellID
		private Dictionary<uint, WorldBuilding> m_buildingDict = new Dictionary<uint, WorldBuilding>();
		/// <summary>
		/// Scratch list reused by RefurbishByDynamicData for buildings to drop; it is cleared after
		/// each use so nothing carries over between calls.
		/// </summary>
		private List<WorldBuilding> m_BuildingBuffer = new List<WorldBuilding>();

		//====================================================
		public WorldBuildingManager()
		{
		}

		//====================================================
		public void Init()
		{
			// Only empties the dictionary; any building objects still in the scene are not
			// returned to the pool here.
			m_buildingDict.Clear();
		}

		//====================================================
		// 刷新区域,根据静态数据
		public void RefurbishByStaticData(Vector2 areaLeftTop, Vector2 areaRightBottom)
		{
			// 先销毁
			List<WorldBuilding> removeBuffer = new List<WorldBuilding>(); 
			// Removals are buffered first because removing from m_buildingDict while enumerating
			// its Values would throw.
			foreach (var building in m_buildingDict.Values)
			{
				uint coordX = building.CellStaticData.CoordX;
				uint coordY = building.CellStaticData.CoordY;
				// The bounds are inclusive here, matching the creation loops.
				if (coordX < (uint)areaLeftTop.x || coordX > (uint)areaRightBottom.x || coordY < (uint)areaLeftTop.y || coordY > (uint)areaRightBottom.y)
				{
					removeBuffer.Add(building);
				}
			}
			foreach (var building in removeBuffer)
			{
				// The object goes back to the pool under the prefab name it was taken with, so
				// CreateBuilding can hand it out again for the same prefab.
				PoolManager.Instance.CollectGameObject(building.m_prefabName, building.gameObject);
				m_buildingDict.Remove(building.CellID);
			}

			// 然后创建
			StartCoroutine(CreateStaticBuildings(areaLeftTop, areaRightBottom));
		}

		//====================================================
		private IEnumerator<WaitForSeconds> CreateStaticBuildings(Vector2 areaLeftTop, Vector2 areaRightBottom)
		{
			// Counts successful creations since the last yield; every 10 new buildings the
			// coroutine pauses one frame to spread the instantiation cost.
			int createdCount = 0;

			int beginY = (int)areaLeftTop.y;
			int endY = (int)areaRightBottom.y;
			// Rows are visited from the middle outward. For example, beginY 3 and endY 8 give
			// middleY 5, and the row order is 5, 4, 6, 3, 7, 8; at i = 4 both up (1) and down (9)
			// fall outside, and the loop ends.
			int middleY = (beginY + endY) / 2;
			int i = 0;
			while (true)
			{
				int up = middleY - i;
				int down = middleY + i;
				++i;
				// 超出范围了就停止
				if (up < beginY && down > endY)
				{
					// The loop stops only once both directions have passed their bounds, so an
					// uneven span still finishes the side that is left.
					break;
				}

				if (up >= beginY)
				{
					for (uint coordX = (uint)areaLeftTop.x; coordX <= (uint)areaRightBottom.x; ++coordX)
					{
						if (CreateBuilding(coordX, (uint)up))
						{
							++createdCount;
							// 同屏新建10个静态建筑就等一帧
							if (createdCount >= 10)
							{
								createdCount = 0;
								yield return null;
							}
						}
					}
				}
				// At i = 0 up equals down, and this check keeps the middle row from being built
				// twice.
				if (down != up && down <= endY)
				{
					for (uint coordX = (uint)areaLeftTop.x; coordX <= (uint)areaRightBottom.x; ++coordX)
					{
						if (CreateBuilding(coordX, (uint)down))
						{
							++createdCount;
							// 同屏新建10个静态建筑就等一帧
							if (createdCount >= 10)
							{
								createdCount = 0;
								yield return null;
							}
						}
					}
				}
			}
		}

		//====================================================
		private bool CreateBuilding(uint coordX, uint coordY)
		{
			// Looks the cell up in the static map config; only static cell types are built here,
			// and player buildings come from RefurbishByDynamicData.
			uint cellID = WorldMap.GetCellID(coordX, coordY);
			CellStaticData cellStaticData = ConfigManager.Instance.MapConfig.GetCellStaticData(cellID);

			// 地块 Rail属于动态建筑,沙盘Z轴特殊所以要Sand类型
			if (cellStaticData.CellType == (uint)ECellType.Land
				|| cellStaticData.CellType == (uint)ECellType.Sand
				|| cellStaticData.CellType == (uint)ECellType.Rail)
			{
				// Cells that already hold a building are skipped and return false, so repeated
				// refreshes over overlapping areas don't count toward the 10-per-frame batch.
				if (!m_buildingDict.ContainsKey(cellID))
				{
					CreateBuilding(cellStaticData.BuildingID, coordX, coordY, false);
					// The state is refreshed right after creation so the new building shows the
					// current collect, capture and alliance signs.
					RefurbishBuildingState(cellID);
					return true;
				}
			}
			return false;
		}

		//====================================================
		/// <summary>
		/// 根据动态数据刷新
		/// 包含:创建或销毁播放隐藏玩家建筑
		///      往建筑上创建或销毁围墙
		/// </summary>
		public void RefurbishByDynamicData()
		{
			// Live per-cell data for the watched area; it drives the second phase, which creates
			// player buildings.
			Dictionary<uint, CellDynamicData> cellDict = MapAreaData.Instance.GetCellDynamicDataDict();

			foreach (WorldBuilding building in m_buildingDict.Values)
			{
				// Any cell type other than Land, Sand and Rail counts as dynamic; only dynamic
				// buildings are pruned by watch area, and static ones are left to
				// RefurbishByStaticData.
				if (building.CellStaticData.CellType != (uint)ECellType.Land
					&& building.CellStaticData.CellType != (uint)ECellType.Sand
					&& building.CellStaticData.CellType != (uint)ECellType.Rail)
				{
					uint cellID = MapDataManager.Instance.GetCellID((int)building.CellStaticData.CoordX, (int)building.CellStaticData.CoordY);
					// A building outside the watch area is queued for removal rather than removed,
					// because m_buildingDict is being enumerated.
					if (!MapAreaData.Instance.IsInWatchArea(building.CellStaticData.CoordX, building.CellStaticData.CoordY))
					{
						m_BuildingBuffer.Add(building);

						// 销毁该格子围墙
						if (building.CellDynamicData != null && building.CellDynamicData.CellType == (uint)ECellType.Player)
						{
							// The wall on a player cell is removed together with the building,
							// matching the AddBuildingOnCell call made when it was created.
							MapDecoratorManager.Instance.RemoveBuildingOnCell((int)building.CellDynamicData.CoordX, (int)building.CellDynamicData.CoordY);
						}
					}
					else
					{
						RefurbishBuildingState(cellID);
					}
				}
				else
				{
					// 去掉静态建筑镜头上移时会显示错误的情况，Z轴不对
					Vector3 pos = building.gameObject.transform.position;
					// Static buildings only get their Z order recomputed from their coordinates so
					// they keep their depth as the camera moves.
					pos.z = MapAreaManager.Instance.GetZOrder((short)building.CellStaticData.CoordX, (short)building.CellStaticData.CoordY, 0, 0);
					building.gameObject.transform.position = pos;
				}
			}
			foreach (WorldBuilding building in m_BuildingBuffer)
			{
				PoolManager.Instance.CollectGameObject(building.gameObject.name, building.gameObject);
				m_buildingDict.Remove(building.CellID);
			}
			m_BuildingBuffer.Clear();

			// 动态建筑的变化
			foreach (CellDynamicData cellData in cellDict.Values)
			{
				uint cellID = WorldMap.GetCellID(cellData.CoordX, cellData.CoordY);
				// A player building is created only when the cell is a Player cell, lies in the
				// watch area and has no building yet; this last check also keeps CreateBuilding
				// from logging a duplicate key.
				if (cellData.CellType == (uint)ECellType.Player
					&& MapAreaData.Instance.IsInWatchArea(cellData.CoordX, cellData.CoordY)
					&& !m_buildingDict.ContainsKey(cellID))
				{
					CreateBuilding(RoleBuildsData.PlayerBuildingID, cellData.CoordX, cellData.CoordY, true);

					// 创建这个格子围墙
					MapDecoratorManager.Instance.AddBuildingOnCell((int)cellData.CoordX, (int)cellData.CoordY);
				}
			}
		}

		//====================================================
		public void RefurbishBuildingState()
		{
			// Full pass over every building; the single-cell overload below does the same work and
			// also refreshes level and Z.
			foreach (WorldBuilding building in m_buildingDict.Values)
			{
				if (RoleCollectData.Instance.ContainsData(building.CellID))
				{
					building.SetCollectSignVisible(true);
				}
				else
				{
					building.SetCollectSignVisible(false);
				}
			}
			foreach (WorldBuilding building in m_buildingDict.Values)
			{
				if (RolePerformTaskData.Instance.ContainsDataByCellID(building.CellID))
				{
					PerformTaskData performTaskData = RolePerformTaskData.Instance.GetPerformTaskDataByCellID(building.CellID);
					// The capture sign shows only while the task on that cell is in the Gather
					// state; any other state or no task hides it.
					if (performTaskData.State == TroopState.Gather)
					{
						building.SetCaptureSignVisible(true);
					}
					else
					{
						building.SetCaptureSignVisible(false);
					}
				}
				else
				{
					building.SetCaptureSignVisible(false);
				}
			}
			// 同盟标识 军团围墙
			Dictionary<uint, CellDynamicData> cellDict = MapAreaData.Instance.GetCellDynamicDataDict();
			// Alliance and shield signs are only touched for Player cells that have a live
			// building; other buildings keep whatever they had.
			foreach (CellDynamicData cellDynamicData in cellDict.Values)
			{
				uint cellID = WorldMap.GetCellID(cellDynamicData.CoordX, cellDynamicData.CoordY);
				if (!m_buildingDict.ContainsKey(cellID))
				{
					continue;
				}
				WorldBuilding building = m_buildingDict[cellID];

				if (cellDynamicData.CellType == (uint)ECellType.Player)
				{
					// An ArmyID of 0 means the role has no army, so a cell owner also at 0 does
					// not count as an ally.
					if (RoleBaseData.Instance.ArmyID != 0 && RoleBaseData.Instance.ArmyID == cellDynamicData.PlayerData.ArmyID)
					{
						building.SetAllianceSignVisible(true);
					}
					else
					{
						building.SetAllianceSignVisible(false);
					}

					if (cellDynamicData.PlayerData.IsProtected)
					{
						building.SetShieldVisible(true);
					}
					else
					{
						building.SetShieldVisible(false);
					}
				}
			}
		}

		//====================================================
		public void RefurbishBuildingState(uint cellID)
		{
			// Unknown cells are ignored, so callers may pass any cell ID.
			if (!m_buildingDict.ContainsKey(cellID))
			{
				return;
			}

			// 资源点收集标识
			WorldBuilding building = m_buildingDict[cellID];
			if (RoleCollectData.Instance.ContainsData(cellID))
			{
				building.SetCollectSignVisible(true);
			}
			else
			{
				building.SetCollectSignVisible(false);
			}

			// 邪神采集标识
			if (RolePerformTaskData.Instance.ContainsDataByCellID(cellID))
			{
				PerformTaskData performTaskData = RolePerformTaskData.Instance.GetPerformTaskDataByCellID(building.CellID);
				if (performTaskData.State == TroopState.Gather)
				{
					building.SetCaptureSignVisible(true);
				}
				else
				{
					building.SetCaptureSignVisible(false);
				}
			}
			else
			{
				building.SetCaptureSignVisible(false);
			}

			// 同盟标识 军团围墙
			if (MapAreaData.Instance.ContainsData(cellID))
			{
				CellDynamicData cellDynamicData = MapAreaData.Instance.GetCellDynamicData(cellID);
				if (cellDynamicData.CellType == (uint)ECellType.Player)
				{
					if (RoleBaseData.Instance.ArmyID != 0 && RoleBaseData.Instance.ArmyID == cellDynamicData.PlayerData.ArmyID)
					{
						building.SetAllianceSignVisible(true);
					}
					else
					{
						building.SetAllianceSignVisible(false);
					}

					if (cellDynamicData.PlayerData.IsProtected)
					{
						building.SetShieldVisible(true);
					}
					else
					{
						building.SetShieldVisible(false);
					}

					// Only player cells get their level label refreshed here.
					building.RefurbishLevel();
				}
			}

			// 刷新Z轴，因为资源采集点可以跨格子，如果不刷新会出现偏移
			int coordX, coordY;
			// Z is recomputed from the cell coordinates on every refresh so that a building
			// spanning several cells stays layered correctly.
			MapDataManager.Instance.GetCellCoord(cellID, out coordX, out coordY);
			Vector3 pos = building.gameObject.transform.position;
			pos.z = MapAreaManager.Instance.GetZOrder((short)coordX, (short)coordY, 0, 0);
			building.gameObject.transform.position = pos;
		}

		//====================================================
		public void UpdateBuildingLegionName(uint cellID)
		{
			if (!m_buildingDict.ContainsKey(cellID))
			{
				return;
			}

			WorldBuilding building = m_buildingDict[cellID];
			building.UpdateLegionPointName();
		}

		//====================================================
		public void RefreshLegionPointScoreProgress(uint cellID, float score)
		{
			if (!m_buildingDict.ContainsKey(cellID))
			{
				return;
			}

			WorldBuilding building = m_buildingDict[cellID];
			building.RefreshLegionPointScoreProgress(score);
		}

		//====================================================
		public void RefreshLegionPointScoreProgressVisible()
		{
			// Goes through every configured war point, not just the visible ones, and skips points
			// that have no building on screen.
			Dictionary<uint, ArmyWarPointInfo> infoDict = ConfigManager.Instance.ArmyWarPointConfig.GetInfoDict();
			foreach (ArmyWarPointInfo info in infoDict.Values)
			{
				uint cellID = MapDataManager.Instance.GetCellID(info.X, info.Y);
				if (m_buildingDict.ContainsKey(cellID))
				{
					WorldBuilding building = m_buildingDict[cellID];
					// The score bar shows only while the army war state is Begin and is hidden in
					// every other state.
					building.SetLegionPointScoreProgressVisible(ArmyWarData.Instance.State == EArmyWarState.Begin);
				}
			}
		}

		//====================================================
		public void BuildingTwinkle(uint cellID)
		{
			if (m_buildingDict.ContainsKey(cellID))
			{
				WorldBuilding building = m_buildingDict[cellID];
				// Does nothing if the cell has no building.
				building.Twinkle();
			}
		}

		//====================================================
		/// <summary> 创建建筑 </summary>
		/// <param name="buildingID"> 建筑类型ID </param>
		/// <param name="coordX">建筑中心x坐标</param>
		/// <param name="coordY">建筑中心Y坐标</param>
		/// <param name="isPlayer">是否是玩家建筑</param>
		public WorldBuilding CreateBuilding(uint buildingID, uint coordX, uint coordY, bool isPlayer)
		{
			uint cellID = MapDataManager.Instance.GetCellID((int)coordX, (int)coordY);
			if (m_buildingDict.ContainsKey(cellID))
			{
				// A duplicate cell is logged and answered with null, and the existing building
				// stays in place.
				Output.Error("WorldBuildingManager.CreateBuilding() m_buildingDict key " + cellID + " already exists!");
				return null;
			}
			WorldBuildingInfo info = ConfigManager.Instance.WorldBuildingConfig.GetInfo(buildingID);

			GameObject go = null;
			bool reuseGo = false;
			// The pool reports whether the object was reused, which picks Reuse over Create below.
			go = PoolManager.Instance.GetGameObject(info.prefab, out reuseGo);
			Transform goTransform = go.transform;
			// Parenting under the manager makes the localPosition set below relative to the
			// manager's transform.
			goTransform.parent = gameObject.transform;
			// 位置
			Vector3 pos = (Vector3)MapDataManager.Instance.CalcCellPos((int)coordX, (int)coordY);
			// The X and Y come from the cell layout, while Z comes from the depth order for that
			// cell, which is what keeps overlapping buildings layered.
			pos.z = MapAreaManager.Instance.GetZOrder((short)coordX, (short)coordY, 0, 0);
			goTransform.localPosition = pos;
			// 角度_比例
			goTransform.localRotation = Quaternion.identity;
			goTransform.localScale = Vector3.one;

			// The WorldBuilding component may sit on a child of the pooled root; the prefab name
			// is stored so that removal paths can return the object to the right pool.
			WorldBuilding worldBuilding = go.GetComponentInChildren<WorldBuilding>();
			worldBuilding.m_prefabName = info.prefab;
			if (reuseGo)
			{
				worldBuilding.Reuse(coordX, coordY);
			}
			else
			{
				worldBuilding.Create(coordX, coordY);
			}

			// The entry is added only after setup, so any failure earlier leaves the dictionary
			// unchanged.
			m_buildingDict.Add(cellID, worldBuilding);

			return worldBuilding;
		}

		//====================================================
		// 销毁建筑
		public void DestroyBuilding(uint cellID)
		{
			if (m_buildingDict.ContainsKey(cellID))
			{
				WorldBuilding building = m_buildingDict[cellID];
				// Unknown IDs are ignored; a known one returns its object to the pool and frees
				// the cell for a new CreateBuilding.
				PoolManager.Instance.CollectGameObject(building.m_prefabName, building.gameObject);
				m_buildingDict.Remove(cellID);
			}
		}
	}
}
