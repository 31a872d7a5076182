/*
 * Tracks stationed troop entries by string key, each with info text, a state, its troops and a
 * remaining time. AddData stores an entry and starts the countdown timer. On each tick Countdown
 * lowers the time of every entry that NeedCountdown accepts, and it kills the timer once no entry
 * needs ticking, so adding another entry is what restarts it. GetMinReachTime returns the smallest
 * remaining time.
 */
using System.Collections.Generic;
using Config;
using Common;
using UILogic;

namespace Data
{
    public class StationTroopsData
    {
        private string m_dataKey;  
        private string m_info;             
        private StationTroopsState m_state;         
        private List<TroopData> m_troopDataList = new List<TroopData>();
        private long m_surplusTime;

        public string DataKey
        {
            get
            {
                return m_dataKey;
            }
            set
            {
                m_dataKey = value;
            }
        }

        public string Info
        {
            get
            {
                return m_info;
            }
            set
            {
                m_info = value;
            }
        }

        public StationTroopsState State
        {
            get
            {
                return m_state;
            }
            set
            {
                m_state = value;
            }
        }

        public long SurplusTime
        {
            get
            {
                return m_surplusTime;
            }
            set
            {
                m_surplusTime = value;
            }
        }

        public List<TroopData> GetTroopDataList()
        {
            return m_troopDataList;
        }
    }

    public class RoleStationTroopsData : Common.Singleton<RoleStationTroopsData>
    {
        private Dictionary<string, StationTroopsData> m_dataDict = new Dictionary<string, StationTroopsData>();

        public void ClearStationTroopsData()
        {
            m_dataDict.Clear();
        }

        public void AddData(StationTroopsData data)
        {
            // Dictionary.Add throws when the key is already present. ContainsData and DeleteData
            // let a caller avoid that.
            m_dataDict.Add(data.DataKey, data);
            Common.Singleton<TimerManager>.Instance.CreateTimer(new TimerManager.TimerCallback(Countdown), 0, 1);
        }

        public void DeleteData(string key)
        {
            m_dataDict.Remove(key);
        }

        public bool ContainsData(string key)
        {
            return m_dataDict.ContainsKey(key);
        }

        public uint GetCount()
        {
            return (uint)m_dataDict.Count;
        }

        public StationTroopsData GetData(string key)
        {
            // A missing key logs an error and returns null instead of throwing, so callers must
            // check for null.
            if (!m_dataDict.ContainsKey(key))
            {
                Common.Output.Error(string.Format("RoleStationTroopsData.GetData(), key={0} is error", key));
                return null;
            }
            return m_dataDict[key];
        }

        public bool NeedCountdown(StationTroopsData data)
        {
            // Only entries in the Reach state with time left are counted down. An entry at 0 or in
            // another state is left alone.
            if(StationTroopsState.Reach == data.State && 0 < data.SurplusTime)
            {
                return true;
            }
            return false;
        }

        private void Countdown(int deltaSeconds)
        {
            bool flag = false;
            foreach (StationTroopsData data in m_dataDict.Values)
            {
                if (NeedCountdown(data))
                {
                    // For example, 2 seconds left and a delta of 3 gives -1, which is clamped to
                    // 0. After that, NeedCountdown rejects the entry.
                    data.SurplusTime -= deltaSeconds;
                    if(data.SurplusTime < 0)
                    {
                        data.SurplusTime = 0;
                    }
                    flag = true;
                }
            }

            // The timer stops itself only when no entry needed ticking on this call. An entry that
            // reaches 0 on this tick still counts, so the stop comes one tick later.
            if(!flag)
            {
                Common.Singleton<TimerManager>.Instance.KillTimer(new TimerManager.TimerCallback(Countdown));
            }
        }

        public long GetMinReachTime()
        {
            long surplusTime = 0;
            foreach(StationTroopsData data in m_dataDict.Values)
            {
                // A running value of 0 is treated as not yet set and is replaced by the next
                // entry. For example, times 30, 10, 20 give 10, and an empty dictionary gives 0.
                if(0 == surplusTime)
                {
                    surplusTime = data.SurplusTime;
                }
                else if(surplusTime > data.SurplusTime)
                {
                    surplusTime = data.SurplusTime;
                }
            }
            return surplusTime;
        }
    }
}
