/*
 * Holds the role's researched science IDs and derives build times from them. FillBuildingEnvList
 * copies the build-environment entries from the science config into mBuildingEnvLvlList, and
 * GetBuildingUpAddTime matches those entries against mScienceList to shorten a base build time.
 * UpScienceSuccess puts a new ID in place of its predecessor after an upgrade. ClearSciencesData
 * empties both lists, so FillBuildingEnvList must run again before build times get any science
 * bonus.
 */
using System.Collections.Generic;
using UnityEngine;
using UILogic;

namespace Data
{
    public class RoleSciencesData : Common.Singleton<RoleSciencesData>
    {
        List<uint> mScienceList = new List<uint>();
        List<Config.ScienceUpReqInfo> mBuildingEnvLvlList = new List<Config.ScienceUpReqInfo>();

        /// <summary>
        /// Per-level build speed bonus, read from the base formula config on every access rather
        /// than cached.
        /// </summary>
        float mScienceUpBuildingTimeAdd
        {
            get{ return (float)Common.Singleton<Config.ConfigManager>.Instance.BaseFormulaConfig.GetInfo().ScienceUpBuildingTimeAdd; }
        }

        // 返回 存储科技ID的列表
        public List<uint> GetScienceList()
        {
            return mScienceList;
        }

        // 添加 建造环境等级科技 列表
        public void FillBuildingEnvList()
        {
            Dictionary<uint, Config.ScienceUpReqInfo> scienceDict = Common.Singleton<Config.ConfigManager>.Instance.ScienceUpReqConfig.GetInfoDict();
            foreach(Config.ScienceUpReqInfo info in scienceDict.Values)
            {
                // Only BuildEnv science entries are kept, because their Level drives the build
                // speed bonus.
                if (info.ScienceType == (uint)Common.EScienceEffectTypeDef.BuildEnv)
                {
                    mBuildingEnvLvlList.Add(info);
                }
            }
        }

        // 升级科技 
        public void UpScienceSuccess(uint oldScienceID, uint newScienceID)
        {
            // The new ID is appended at the end rather than put at the old index. When the old ID
            // is not held, the list is unchanged and an error is logged.
            for (int i = 0; i < mScienceList.Count; ++i)
            {
                if (oldScienceID == mScienceList[i])
                {
                    mScienceList.RemoveAt(i);
                    mScienceList.Add(newScienceID);
                    return;
                }
            }
            Common.Output.Error(string.Format("RoleSciencesData.UpScienceSuccess(), oldScienceID={0} is error", oldScienceID));
        }

        // 获取 建造速度 科技增加的秒数
        private float GetBuildingUpTimeAdd()
        {
            // Returns the bonus for the first held science ID that is a build-environment entry,
            // as its Level times the per-level add. With no match, or before FillBuildingEnvList
            // has run, the bonus is 0.
            foreach (uint oneScienceID in mScienceList)
            {
                foreach (Config.ScienceUpReqInfo info in mBuildingEnvLvlList)
                {
                    if (oneScienceID == info.ID)
                    {
                        return info.Level * mScienceUpBuildingTimeAdd;
                    }
                }
            }
            return 0;
        }

        // 建造 需要花费的时间
        public long GetBuildingUpAddTime(float baseSumTime)
        {
            float sciencePercent = GetBuildingUpTimeAdd();
            // Divides by one plus both speed bonuses and rounds up. For example, base 100 with
            // science level 2 × 0.1 and BuildSpeed 0.1 gives 100 / 1.3 ≈ 76.9, which is returned
            // as 77.
            return (long)Mathf.Ceil(baseSumTime / (1 + sciencePercent + Common.Singleton<RoleBaseData>.Instance.BuildSpeed));
        }

        // 清空 科技数据
        public void ClearSciencesData()
        {
            mScienceList.Clear();
            mBuildingEnvLvlList.Clear();
        }

        public bool ScienceNotReachHighestLvl()
        {
            // True when any held science is below the Science Center level. With no sciences held
            // it is false.
            uint baseBuildLvl = Common.Singleton<RoleBuildsData>.Instance.GetBuildLvl(EBuildingIndex.ScienceCenter);
            foreach(uint scienceID in mScienceList)
            {
                Config.ScienceUpReqInfo info = Common.Singleton<Config.ConfigManager>.Instance.ScienceUpReqConfig.GetInfo(scienceID);
                if(info.Level < baseBuildLvl)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
