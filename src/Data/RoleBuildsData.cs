/*
 * Keeps the player's building data in a dictionary keyed by the EBuildingIndex value cast to uint.
 * It answers lookups for the stored data, its level configuration and its upgraded level.
 * BeginCountdown registers Countdown as a timer callback and StopCountdown kills it. Countdown
 * lowers the remaining time of buildings that are levelling up and, while the base scene is
 * current, passes the new time to the matching scene building found by cell ID.
 */
using System.Collections.Generic;
using Config;
using Common;
using Logic;
using Scene;

namespace Data
{
    public class RoleBuildsData : Singleton<RoleBuildsData>
    {
        public static uint PlayerBuildingID = 10000;

        Dictionary<uint, BuildData> m_buildDataDic = new Dictionary<uint, BuildData>();

        /// <summary>
        /// Returns the live dictionary, not a copy, so callers fill and change the building data
        /// through it.
        /// </summary>
        public Dictionary<uint, BuildData> GetBuildDataDic()
        {
            return m_buildDataDic;
        }

        public BuildData GetBuildData(EBuildingIndex index)
        {
            BuildData buildData;
            if (m_buildDataDic.TryGetValue((uint)index, out buildData))
            {
                return buildData;
            }
            Output.Error(string.Format("RoleBuildsData.GetBuildData(), index={0} is error", index));
            return null;
        }

        public BuildingLvlInfo GetBuildLvlInfo(EBuildingIndex index)
        {
            BuildData buildData;
            if (m_buildDataDic.TryGetValue((uint)index, out buildData))
            {
                return Singleton<ConfigManager>.Instance.BuildingLvlConfig.GetInfo(buildData.Id);
            }
            Output.Error(string.Format("RoleBuildsData.GetBuildLvlInfo(), index={0} is error", index));
            return null;
        }

        /// <summary>
        /// Unlike the two lookups above, a missing building logs nothing and reads as level 0.
        /// GetBuildTankFactCount relies on this to count an absent factory as not built.
        /// </summary>
        public uint GetBuildLvl(EBuildingIndex index)
        {
            BuildData buildData;
            if (m_buildDataDic.TryGetValue((uint)index, out buildData))
            {
                return Singleton<ConfigManager>.Instance.BuildingLvlConfig.GetInfo(buildData.Id).UpgradedLevel;
            }
            return 0;
        }

        public bool ContainsBuild(EBuildingIndex index)
        {
            if (m_buildDataDic.ContainsKey((uint)index))
            {
                return true;
            }
            return false;
        }

        public int GetBuildTankFactCount()
        {
            int nCount = 0;
            if (GetBuildLvl(EBuildingIndex.TankFact1) > 0) {
                nCount++;
            }
            if (GetBuildLvl(EBuildingIndex.TankFact2) > 0) {
                nCount++;
            }
            return nCount;
        }
        
        public void ClearBuildData()
        {
            m_buildDataDic.Clear();
        }

        public void BeginCountdown() 
        {
            Singleton<TimerManager>.Instance.CreateTimer(Countdown, 0, 1);
        }

        public void StopCountdown() 
        {
            Singleton<TimerManager>.Instance.KillTimer(Countdown);
        }

        /// <summary>
        /// The delta is subtracted only from a levelling-up building that has time left, and the
        /// result is clamped. For example, 3 seconds left and a delta of 5 gives -2, which is
        /// stored as 0; later ticks then skip that building.
        /// </summary>
        void Countdown(int deltaSeconds)
        {
	        foreach (BuildData buildDataNode in m_buildDataDic.Values)
	        {
		        if (buildDataNode.State == BuildState.BuildState_LevelUp && buildDataNode.SurplusTime > 0)
		        {
			        buildDataNode.SurplusTime -= deltaSeconds;
			        if (buildDataNode.SurplusTime < 0)
			        {
				        buildDataNode.SurplusTime = 0;
			        }
			        if (SceneManager.Instance.CurrSceneType == SceneType.Base) 
			        {
				        var baseBuilding = BaseBuildingManager.Instance.GetBuilding(buildDataNode.CellID);
				        baseBuilding.SetUpgradeProcess(buildDataNode.SurplusTime, buildDataNode.AllTime);
			        }
		        }
	        }
        }
    }
}
