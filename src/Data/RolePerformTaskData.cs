/*
 * Tracks the player's troop tasks on the world map, keyed by task index, and advances them over
 * time. PerformTaskData holds one task: its state, remaining time, troops and, for gathering, the
 * load limit, the amount gathered, the resource ID and the map cell. RolePerformTaskData stores
 * the tasks in a dictionary and starts a repeating timer on the first add. Each tick, its
 * Countdown callback lowers the remaining time of marching or returning tasks and adds gathered
 * resources to gathering tasks, capped at Load.
 */
using Common;
using System.Collections.Generic;
using Config;

namespace Data
{
    /// <summary>
    /// 任务信息
    /// </summary>
    public class PerformTaskData
    {
        private uint m_index;
        private TroopState m_state;
        private string m_info;
        private long m_allTime;
        /// <summary>
        /// SurplusTime is counted down by RolePerformTaskData.Countdown, which never takes it below
        /// zero; AllTime is not changed by the code here.
        /// </summary>
        private long m_surplusTime;
        /// <summary>
        /// During gathering, Res grows toward m_load and is clamped to it, so Res &gt;= Load means
        /// the gather is full.
        /// </summary>
        private ulong m_load; //最大载重量
        private ulong m_res;  //当前采集量
        private ulong m_resID;  //资源类型
        /// <summary>
        /// Compared against Logic.WorldMap.GetCellID results when checking whether a map position
        /// is taken.
        /// </summary>
        private uint m_cellID;  //采集者的网格ID

        private List<TroopData> m_troopDataList = new List<TroopData>();

        public uint Index
        {
            get { return m_index; }
            set { m_index = value; }
        }

        public TroopState State
        {
            get { return m_state; }
            set { m_state = value; }
        }

        public string Info
        {
            get { return m_info; }
            set { m_info = value; }
        }

        public long AllTime
        {
            get { return m_allTime; }
            set { m_allTime = value; }
        }

        public long SurplusTime
        {
            get { return m_surplusTime; }
            set { m_surplusTime = value; }
        }

        public ulong Load
        {
            get { return m_load; }
            set { m_load = value; }
        }

        public ulong Res
        {
            get { return m_res; }
            set { m_res = value; }
        }

        public ulong ResID
        {
            get { return m_resID; }
            set { m_resID = value; }
        }

		public uint CellID
        {
            get { return m_cellID; }
            set { m_cellID = value; }
        }

        /// <summary>
        /// 获取坦克数据
        /// </summary>
        public List<TroopData> GetTroopDataList()
        {
            return m_troopDataList;
        }
    }

    /// <summary>
    /// 角色的任务数据
    /// </summary>
    public class RolePerformTaskData : Singleton<RolePerformTaskData>
    {
        private Dictionary<uint, PerformTaskData> m_performTaskDataDict = new Dictionary<uint, PerformTaskData>();

        /// <summary>
        /// Set once a timer exists, so further adds do not create another one.
        /// </summary>
        private bool m_countdownTimerCreated = false;

        /// <summary>
        /// 获取数据列表
        /// </summary>
        public Dictionary<uint, PerformTaskData> GetPerformTaskDataDict()
        {
            return m_performTaskDataDict;
        }

        public uint GetCount()
        {
            return (uint)m_performTaskDataDict.Values.Count;
        }

        /// <summary>
        /// 是否包含数据
        /// </summary>
        public bool ContainsData(uint index)
        {
            // Checks without logging, so callers can test here before GetPerformTaskData and avoid
            // its error log.
            if (m_performTaskDataDict.ContainsKey(index))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 获取数据
        /// </summary>
        public PerformTaskData GetPerformTaskData(uint index)
        {
            if (!m_performTaskDataDict.ContainsKey(index))
            {
                Output.Error("RolePerformTaskData.GetPerformTaskData() key = " + index + " data does not exist!");
                return null;
            }

            return m_performTaskDataDict[index];
        }

        /// <summary>
        /// 是否包含数据
        /// </summary>
        public bool ContainsDataByCellID(uint cellID)
        {
            // Linear scan over all tasks; true if any task, in any state, has this cell ID.
            foreach (PerformTaskData data in m_performTaskDataDict.Values)
            {
                if (data.CellID == cellID)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 获取数据
        /// </summary>
        public PerformTaskData GetPerformTaskDataByCellID(uint cellID)
        {
            // Returns the first task with this cell ID in dictionary enumeration order, which is
            // not a defined order, so with two tasks on one cell either one may come back; a miss
            // logs an error and returns null.
            foreach (PerformTaskData data in m_performTaskDataDict.Values)
            {
                if (data.CellID == cellID)
                {
                    return data;
                }
            }

            Output.Error("RolePerformTaskData.GetPerformTaskDataByCellID() cellID=" + cellID + " data does not exist!");
            return null;
        }

        /// <summary>
        /// 添加数据
        /// </summary>
        public void AddPerformTaskData(PerformTaskData data)
        {
            uint index = data.Index;
            // A duplicate Index is logged and ignored, leaving the stored task in place; the early
            // return also skips the timer step.
            if (m_performTaskDataDict.ContainsKey(index))
            {
                Output.Error("RolePerformTaskData.AddPerformTaskData() key = " + index + " data already exists!");
                return;
            }

            m_performTaskDataDict.Add(index, data);

            // A single one-second timer is created on the first add and kept for the session.
            // Countdown updates every task in the dictionary on each tick.
            if (!m_countdownTimerCreated)
            {
                m_countdownTimerCreated = true;
                Singleton<TimerManager>.Instance.CreateTimer(Countdown, 0, 1);
            }
        }

        /// <summary>
        /// 删除数据
        /// </summary>
        public void DeletePerformTaskData(uint index)
        {
            if (!m_performTaskDataDict.ContainsKey(index))
            {
                Output.Error("RolePerformTaskData.DeletePerformTaskData() key = " + index + " data does not exist!");
                return;
            }

            m_performTaskDataDict.Remove(index);
        }

        /// <summary>
        /// 清除数据
        /// </summary>
        public void ClearPerformTaskData()
        {
            // Clearing also resets the flag, so the next AddPerformTaskData call goes through the
            // timer creation step again.
            m_performTaskDataDict.Clear();
            m_countdownTimerCreated = false;
        }

        /// <summary>
        /// 该坐标点是否已经被占领
        /// </summary>
        public bool AlreadyOccupyPos(uint coordX, uint coordY)
        {
            // Coordinates are turned into a cell ID first; only tasks in the Gather state count as
            // occupying, so a marching task bound for the same cell does not.
            uint cellID = Logic.WorldMap.GetCellID(coordX, coordY);

            foreach (PerformTaskData data in m_performTaskDataDict.Values)
            {
                if (data.State == TroopState.Gather && cellID == data.CellID)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 获取采集已完成的数量
        /// </summary>
        public int GetFinishGatherResCount()
        {
            int count = 0;

            foreach (PerformTaskData data in m_performTaskDataDict.Values)
            {
                // A gathering task counts as finished once Res has reached Load, which Countdown's
                // clamp makes exact.
                if (data.State == TroopState.Gather && data.Res >= data.Load)
                {
                    count++;
                }
            }

            return count;
        }

        /// <summary>
        /// 倒计时更新
        /// </summary>
        private void Countdown(int deltaSeconds)
        {
            foreach (PerformTaskData data in m_performTaskDataDict.Values)
            {
                // Remaining time moves only for March and Back. A task already at 0 is skipped,
                // and an overshoot is clamped: 3 seconds left with a delta of 5 gives -2, then 0.
                if (data.State == TroopState.March || data.State == TroopState.Back)
                {
                    if (data.SurplusTime > 0)
                    {
                        data.SurplusTime -= deltaSeconds;
                        if (data.SurplusTime < 0)
                        {
                            data.SurplusTime = 0;
                        }
                    }
                }

                if (data.State == TroopState.Gather)
                {
                    // Output is added only while Res is below Load, so a full task skips the
                    // config lookups.
                    if (data.Res < data.Load)
                    {
                        // ResID is narrowed to uint for the lookup. The gain is the building's
                        // output times (1 + VIP speed-up) times the elapsed seconds: output 10,
                        // speed-up 0.5 and a delta of 1 add 15. Convert.ToUInt64 rounds a
                        // fractional result rather than truncating it.
                        WorldBuildingInfo info = ConfigManager.Instance.WorldBuildingConfig.GetInfo((uint)data.ResID);
                        VIPInfo vipInfo = ConfigManager.Instance.VIPConfig.GetInfo(RoleBaseData.Instance.VIP);
                        data.Res += System.Convert.ToUInt64(info.output * (1 + vipInfo.WorldResCollectSpeedUp) * deltaSeconds);
                    }

                    // Clamp so the last tick cannot overshoot: Res 95, Load 100 and a gain of 15
                    // give 110, which is cut back to 100.
                    if (data.Res > data.Load)
                    {
                        data.Res = data.Load;
                    }
                }
            }
        }
    }
}
