/*
 * Tracks campaign progress in two parts: for each chapter ID taken from PointsConfig, a list of
 * checkpoint entries with their star rating, and a per-chapter bit mask of claimed box rewards.
 * FillCheckpointsDic must run first to create an empty list per chapter, otherwise
 * SetMinPointsAssess and GetPointsOwnStar find nothing. A checkpoint ID is mapped to its chapter
 * through MinPointsConfig. Star totals, the current chapter and the unlock count are computed from
 * the lists on each call.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using UILogic;
using Config;
using Common;

namespace Data
{
    /// <summary>
    /// ID is the checkpoint ID and Assess its star rating, which only ever rises. IsLock is stored
    /// here and nothing in this class reads it.
    /// </summary>
    public class CheckpointData 
    {
        private uint m_id;
        private uint m_assess;
        private bool m_isLock;

        public uint ID
        {
            get { return m_id; }
            set { m_id = value; }
        }
        public uint Assess
        {
            get { return m_assess; }
            set { m_assess = value; }
        }
        public bool IsLock
        {
            get { return m_isLock; }
            set { m_isLock = value; }
        }
    }

    public class RoleCheckpointData : Singleton<RoleCheckpointData> 
    {
        Dictionary<uint, List<CheckpointData>> m_checkpointDic = new Dictionary<uint, List<CheckpointData>>();
        Dictionary<uint, uint> m_chapterRewardDic = new Dictionary<uint, uint>();

        private uint mMinPointsSumCount;

        public Dictionary<uint, List<CheckpointData>> GetCheckpointDataDic()
        {
            return m_checkpointDic;
        }

        public Dictionary<uint, uint> GetChapterRewardDic()
        {
            return m_chapterRewardDic;
        }

        /// <summary>
        /// Read lazily from BaseFormulaConfig. Because the field is unsigned, the test only catches
        /// 0, so a configured value of 0 is fetched again on every read.
        /// </summary>
        public uint MinPointsSumCount
        {
            get
            {
                if (mMinPointsSumCount <= 0)
                {
                    mMinPointsSumCount = Singleton<ConfigManager>.Instance.BaseFormulaConfig.GetInfo().MinPointsNum;
                }
                return mMinPointsSumCount;
            }
        }

        /// <summary>
        /// Counts every checkpoint entry across all chapters, divides by MinPointsSumCount as a
        /// float and rounds up. For example, 23 entries with a divisor of 10 gives 2.3, reported as
        /// 3.
        /// </summary>
        public uint UnlockPointsCount
        {
            get
            {
                uint nCount = 0;
                foreach (List<CheckpointData> listNode in m_checkpointDic.Values) 
                {
                    for (int i = 0; i < listNode.Count; i++) 
                    {
                        nCount++;
                    }
                }
                return (uint)Mathf.CeilToInt(Convert.ToSingle(nCount) / MinPointsSumCount);
            }
        }

        public void FillCheckpointsDic()
        {
            foreach (uint nodeUint in Singleton<ConfigManager>.Instance.PointsConfig.GetInfoDict().Keys)
            {
                List<CheckpointData> listNode = new List<CheckpointData>();
                // Add throws on a duplicate key, so filling a second time needs
                // ClearCheckpointData first.
                m_checkpointDic.Add(nodeUint, listNode);
            }
        }

        public uint GetPointsID(uint minPointsID)
        {
            return Singleton<ConfigManager>.Instance.MinPointsConfig.GetInfo(minPointsID).ChapterID;
        }

        public uint GetPointsOwnStar(uint pointsID)
        {
            uint nOwnStar = 0;
            List<CheckpointData> listCheckpoints;
            if (m_checkpointDic.TryGetValue(pointsID, out listCheckpoints))
            {
                foreach (CheckpointData dataNode in listCheckpoints) 
                {
                    nOwnStar += dataNode.Assess;
                }
                return nOwnStar;
            }
            Output.Error(string.Format("RoleCheckpointData.GetPointsOwnStar(), pointsID={0} is error", pointsID));
            return 0;
        }

        public uint GetSumPointsStar()
        {
            uint nSumPointsStar = 0;
            foreach (List<CheckpointData> listNode in m_checkpointDic.Values) 
            {
                foreach (CheckpointData dataNode in listNode) 
                {
                    nSumPointsStar += dataNode.Assess;
                }
            }
            return nSumPointsStar;
        }

        public void SetMinPointsAssess(uint minPointsID, uint assess)
        {
            // A rating of 0 is ignored, and an existing rating is only raised, never lowered.
            if (assess <= 0) return;
            uint pointsID = GetPointsID(minPointsID);
            List<CheckpointData> listCheckpoint;
            if (m_checkpointDic.TryGetValue(pointsID, out listCheckpoint)) 
            {
                foreach (CheckpointData dataNode in listCheckpoint) 
                {
                    if(minPointsID == dataNode.ID)
                    {
                        if(assess > dataNode.Assess)
                        {
                            dataNode.Assess = assess;
                        }
                        return;
                    }
                }
                // This is reached when the chapter exists but none of its entries has this
                // checkpoint ID. An unknown chapter returns silently instead.
                Output.Error(string.Format("RoleCheckpointData.SetMinPointsAssess(), pointsID={0} is error", pointsID));
            }
        }

        public void IsOpenPoints(uint pointsID)
        {
            List<CheckpointData> listCheckpoint;
            if (m_checkpointDic.TryGetValue(pointsID, out listCheckpoint))
            {
                // A count of exactly one is read as the chapter having just gained its first
                // entry, which makes the points UI show it as unlocked.
                if(listCheckpoint.Count == 1)
                {
                    Singleton<UIManager>.Instance.PointsUI.UnlockNewPoints(pointsID); 
                }
            }
        }

        public uint GetCurrentPointsID()
        {
            uint nUint = 0;
            // Ends with the key of the last chapter met during enumeration whose list is
            // non-empty, or 0 when no chapter has any entry.
            foreach (KeyValuePair<uint, List<CheckpointData>> dataNode in m_checkpointDic) 
            {
                if (dataNode.Value.Count >= 1) 
                {
                    nUint = dataNode.Key;
                }
            }
            return nUint;
        }

        public uint GetBoxAwardState(uint pointsID)
        {
            if (m_chapterRewardDic.ContainsKey(pointsID))
            {
                return m_chapterRewardDic[pointsID];    
            }
            Output.Error(string.Format("RoleCheckpointData.GetBoxAwardState(), pointsID={0} is error", pointsID));
            return 0;
        }

        public void SetBoxAwardState(uint pointsID, uint rewardIndex)
        {
            if (m_chapterRewardDic.ContainsKey(pointsID))
            {
                int value0 = (int)m_chapterRewardDic[pointsID];
                // Each reward index is one bit: a state of 1 with rewardIndex 2 becomes 1 | 4 = 5.
                // An index of 31 makes the int negative, and Convert.ToUInt32 then throws
                // OverflowException.
                int value1 = 1 << (int)rewardIndex;
                m_chapterRewardDic[pointsID] = Convert.ToUInt32(value0 | value1);
            }
            else
            {
                Output.Error(string.Format("RoleCheckpointData.SetBoxAwardState(), pointsID={0} is error", pointsID));
            }
        }

        public void ClearCheckpointData()
        {
            m_checkpointDic.Clear();
            m_chapterRewardDic.Clear();
        }
    }
}
