/*
 * Keeps the role's resource plots in two lists: plots whose configured building type is 3 go in
 * the special list, and all others go in the common list. Per-type counters rise and fall through
 * AddResBuildData and RemoveResBuildData. ComBuildCount and SpeBuildCount are set only from
 * outside. Lookups by ResIndex or ResCellID scan the common list before the special one, and on a
 * miss they log an error and return null. A timer-driven Countdown lowers the remaining time of
 * plots that are levelling up.
 */
using System.Collections.Generic;
using Common;
using Config;
using DataModel;
using Logic;
using Protocol;
using Scene;


namespace Data
{
    /// <summary>
    ///     角色资源地块信息
    ///     包括：(1)普通地块数量，摩斯科矿脉地块数量，铁矿地块数量，石油地块数量，镍地块数量
    ///          (2)普通地块数据，摩斯科矿脉地块数据
    /// </summary>
    public class RoleResBuildData : Singleton<RoleResBuildData>
    {
        /// <summary>
        /// Total common plots; this is set only through ComBuildCount, and HaveIdleLand compares it
        /// against the per-type counters.
        /// </summary>
        private uint m_comBuildCount;
        private List<BuildData> m_comBuildDataList = new List<BuildData>();
        private uint m_duBuildCount;
        private uint m_heavyOilBuildCount;
        private uint m_ironBuildCount;
        private uint m_nickelBuildCount;
        private uint m_speBuildCount;
        private List<BuildData> m_speBuildDataList = new List<BuildData>();

        public RoleResBuildData()
        {
        }

        public uint ComBuildCount
        {
            get { return m_comBuildCount; }

            set { m_comBuildCount = value; }
        }

        public uint SpeBuildCount
        {
            get { return m_speBuildCount; }

            set { m_speBuildCount = value; }
        }

        public uint IronBuildCount
        {
            get { return m_ironBuildCount; }

            set { m_ironBuildCount = value; }
        }

        public uint HeavyOilBuildCount
        {
            get { return m_heavyOilBuildCount; }

            set { m_heavyOilBuildCount = value; }
        }

        public uint NickelBuildCount
        {
            get { return m_nickelBuildCount; }

            set { m_nickelBuildCount = value; }
        }

        public uint DUBuildCount
        {
            get { return m_duBuildCount; }

            set { m_duBuildCount = value; }
        }

        public List<BuildData> GetComBuildDataList()
        {
            return m_comBuildDataList;
        }

        public List<BuildData> GetSpeBuildDataList()
        {
            return m_speBuildDataList;
        }

        public BuildData GetResBuildData(uint index)
        {
            foreach (BuildData k in m_comBuildDataList)
            {
                if (index == k.ResIndex)
                {
                    return k;
                }
            }

            foreach (BuildData k in m_speBuildDataList)
            {
                if (index == k.ResIndex)
                {
                    return k;
                }
            }

            Output.Error(string.Format("RoleResBuildData.GetBuildData(), index={0} is error", index));
            return null;
        }

        /// <summary>
        /// Runs the same scan as GetResBuildData but reports absence with false instead of logging,
        /// so it suits a check before a lookup.
        /// </summary>
        public bool ContainsResBuild(uint index)
        {
            foreach (BuildData k in m_comBuildDataList)
            {
                if (index == k.ResIndex)
                {
                    return true;
                }
            }

            foreach (BuildData k in m_speBuildDataList)
            {
                if (index == k.ResIndex)
                {
                    return true;
                }
            }

            return false;
        }

        public BuildData GetResBuildDataByPos(uint pos)
        {
            foreach (BuildData k in m_comBuildDataList)
            {
                if (pos == k.ResCellID)
                {
                    return k;
                }
            }

            foreach (BuildData k in m_speBuildDataList)
            {
                if (pos == k.ResCellID)
                {
                    return k;
                }
            }

            Output.Error(string.Format("RoleResBuildData.GetResBuildDataByPos(), pos={0} is error", pos));
            return null;
        }

        /// <summary>
        /// Resolves a building Id to its configured type. In AddResBuildData, 1 counts as iron, 2
        /// as nickel, 4 as heavy oil, and 3 goes to the special list as DU.
        /// </summary>
        public uint GetResBuildType(uint id)
        {
            return ConfigManager.Instance.BuildingLvlConfig.GetInfo(id).Type;
        }

        /// <summary>
        /// Type 3 goes to the special list and raises the DU counter. Any other type goes to the
        /// common list, and only 1, 2 and 4 raise a counter; an unexpected type is still stored but
        /// logged and left uncounted. For example, type 4 adds the plot to the common list and
        /// raises the heavy oil count by one.
        /// </summary>
        public void AddResBuildData(BuildData buildData)
        {
            uint type = GetResBuildType(buildData.Id);
            if (type == 3)
            {
                m_speBuildDataList.Add(buildData);
                m_duBuildCount++;
            }
            else
            {
                m_comBuildDataList.Add(buildData);
                switch (type)
                {
                    case 1: // 铁
                        m_ironBuildCount++;
                        break;
                    case 4: // 石油
                        m_heavyOilBuildCount++;
                        break;
                    case 2: // 镍
                        m_nickelBuildCount++;
                        break;
                    default:
                        Output.Error(string.Format("RoleResBuildData.AddResBuildData(), type={0} is error", type));
                        break;
                }
            }
        }

        /// <summary>
        /// Only the common list is searched, so an index in the special list is logged as an error
        /// and the DU counter is untouched. An entry whose type is not 1, 2 or 4 is still removed,
        /// with no counter changed. The return after Remove keeps the foreach from continuing over
        /// the changed list.
        /// </summary>
        public void RemoveResBuildData(uint index)
        {
            foreach (BuildData k in m_comBuildDataList)
            {
                if (index == k.ResIndex)
                {
                    uint type = GetResBuildType(k.Id);
                    switch (type)
                    {
                        case 1: // 铁
                            m_ironBuildCount--;
                            break;
                        case 4: // 石油
                            m_heavyOilBuildCount--;
                            break;
                        case 2: // 镍
                            m_nickelBuildCount--;
                            break;
                    }

                    m_comBuildDataList.Remove(k);
                    return;
                }
            }

            Output.Error(string.Format("RoleResBuildData.RemoveResBuildData(), index={0} is error", index));
        }

        /// <summary>
        ///     是否有空闲的土地可以占领
        /// </summary>
        public bool HaveIdleLand()
        {
            // Weighs all three common resource counters against the total. For example,
            // ComBuildCount 5 with 2 iron, 1 oil and 1 nickel gives 5 > 4, so one plot is free.
            return m_comBuildCount > m_ironBuildCount + m_heavyOilBuildCount + m_nickelBuildCount;
        }

        /// <summary>
        /// Only the two lists are emptied; every counter keeps its value.
        /// </summary>
        public void ClearResBuildData()
        {
            m_comBuildDataList.Clear();
            m_speBuildDataList.Clear();
        }

        /// <summary>
        /// Registers Countdown with TimerManager; StopCountdown must pass the same method to remove
        /// it.
        /// </summary>
        public void BeginCountdown()
        {
            TimerManager.Instance.CreateTimer(Countdown, 0.0f, 1.0f);
        }

        public void StopCountdown()
        {
            TimerManager.Instance.KillTimer(Countdown);
        }

        /// <summary>
        /// Only plots in the level-up state with time left are ticked, and their time is clamped at
        /// 0; for example, 2 seconds left and deltaSeconds 3 store 0. No UI is refreshed here,
        /// unlike the queue countdown.
        /// </summary>
        private void Countdown(int deltaSeconds)
        {
            foreach (BuildData k in m_comBuildDataList)
            {
                if (k.State == BuildState.BuildState_LevelUp && k.SurplusTime > 0)
                {
                    k.SurplusTime -= deltaSeconds;
                    if (k.SurplusTime < 0)
                        k.SurplusTime = 0;
                }
            }

            foreach (BuildData k in m_speBuildDataList)
            {
                if (k.State == BuildState.BuildState_LevelUp && k.SurplusTime > 0)
                {
                    k.SurplusTime -= deltaSeconds;
                    if (k.SurplusTime < 0)
                        k.SurplusTime = 0;
                }
            }
        }
    }
}
