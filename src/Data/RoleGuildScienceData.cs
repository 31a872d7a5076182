/*
 * Stores the player's guild science state in a singleton: each science's level and experience, and
 * a donation count per resource store type. Level and experience updates find a science by ID in
 * the list. Donation config lookups take a stored count, step it forward by one unless the cap
 * from MaxDonateCount is reached, and use the result as the key into the resource or gold donation
 * tables. ResetDonateCount zeroes the counts but keeps their keys, while ClearScienceData removes
 * everything.
 */
using System.Collections.Generic;
using Config;
using UILogic;

namespace Data
{
    public class GuildScienceData
    {
        public GuildScienceData()
        {

        }

        /// <summary>
        /// 科技的ID
        /// </summary>
        public uint ID { get; set; }

        /// <summary>
        /// 科技的等级
        /// </summary>
        public uint Lvl { get; set; }

        /// <summary>
        /// 科技的经验
        /// </summary>
        public uint Exp { get; set; }
    }

    /// <summary>
    /// 玩家的公会科技数据
    /// </summary>
    public class RoleGuildScienceData : Common.Singleton<RoleGuildScienceData>
    {
        /// <summary>
        /// 资源类玩家当前捐赠次数表
        /// </summary>
        private Dictionary<uint, uint> mDonateCountDic = new Dictionary<uint, uint>();

        /// <summary>
        /// 科技列表 
        /// </summary>
        private List<GuildScienceData> mGuildScienceList = new List<GuildScienceData>();

        public RoleGuildScienceData()
        {

        }

        /// <summary>
        /// 资源类玩家的最大捐赠次数
        /// </summary>
        public uint MaxDonateCount
        {
            // The cap is the legion formula DonateMaxCount plus the LegionDonationCnt of the VIP
            // row for the player's current VIP level, for example 5 + 2 gives 7. It is read from
            // config on every access, so it follows VIP changes.
            get
            {
                LegionFormulaInfo info = ConfigManager.Instance.LegionFormulaConfig.GetInfo();                
                VIPInfo vipInfo = ConfigManager.Instance.VIPConfig.GetInfo(Common.Singleton<RoleBaseData>.Instance.VIP);
                return info.DonateMaxCount + vipInfo.LegionDonationCnt;
            }
        }

        public Dictionary<uint, uint> GetDonateCountDic()
        {
            return mDonateCountDic;
        }

        public List<GuildScienceData> GetGuildScienceList()
        {
            return mGuildScienceList;
        }       
        public void ScienceLvlChange(uint id, uint lvl)
        {
	        foreach( GuildScienceData data in mGuildScienceList )
	        {
		        if( id == data.ID )
		        {
			        data.Lvl = lvl;
			        return;
		        }
	        }
            Common.Output.Error(string.Format("RoleGuildScienceData.ScienceLvlChange(), id={0} is error", id));
        }

        /// <summary>
        /// Unlike ScienceLvlChange, an unknown id is ignored without logging.
        /// </summary>
        public void ScienceExpChange(uint id, uint exp)
        {
            foreach (GuildScienceData data in mGuildScienceList)
            {
                if (id == data.ID)
                {
                    data.Exp = exp;
                    return;
                }
            }
        }

        /// <summary>
        /// 计算显示用的捐赠次数
        /// </summary>
        private uint CalculateShowDonateCount(uint donateCount)
        {
            // Below the cap the count moves on to the next donation's row; at the cap it stays
            // put, so the last row keeps being shown. With a cap of 7, an input of 3 gives 4 and
            // an input of 7 gives 7.
            if (donateCount < MaxDonateCount)
            {
                ++donateCount;
            }
            return donateCount;
        }
        
        public LegionResDonateInfo GetResDonateConfigInfo(uint donateCount)
        {
            donateCount = CalculateShowDonateCount(donateCount);
            return ConfigManager.Instance.LegionResDonateConfig.GetInfo(donateCount);
        }

        public LegionGoldDonateInfo GetGoldDonateConfigInfo(uint donateCount)
        {
            donateCount = CalculateShowDonateCount(donateCount);
            return ConfigManager.Instance.LegionGoldDonateConfig.GetInfo(donateCount);
        }

        /// <summary>
        /// Returns the stored count for that store type; a type that was never stored logs an error
        /// and yields 0.
        /// </summary>
        public uint GetResDonateCount(uint resStoreType)
        {
            uint value;
            if (mDonateCountDic.TryGetValue(resStoreType, out value))
            {
                return value;
            }
            Common.Output.Error(string.Format("RoleGuildScienceData.GetResDonateCount(), resStoreType={0} is error", resStoreType));
            return 0;
        }

        /// <summary>
        /// Returns the science entry itself, so callers can change it in place; an unknown ID logs
        /// an error and gives null.
        /// </summary>
        public GuildScienceData GetScienceData(uint scienceID)
        {
            foreach (GuildScienceData data in mGuildScienceList)
            {
                if (scienceID == data.ID)
                {
                    return data;
                }
            }
            Common.Output.Error(string.Format("RoleGuildScienceData.GetScienceData(), scienceID={0} is error", scienceID));
            return null;
        }

        public void ClearScienceData()
        {
            mDonateCountDic.Clear();
            mGuildScienceList.Clear();
        }

        public void ResetDonateCount()
        {
            // The keys are copied out first so the dictionary is not written to while its key
            // collection is being enumerated.
            List<uint> storeTypeContainer = new List<uint>();
            foreach (uint resStoreType in mDonateCountDic.Keys)
            {
                storeTypeContainer.Add(resStoreType);
            }
            foreach (uint resStoreType in storeTypeContainer)
            {
                mDonateCountDic[resStoreType] = 0;
            }
        }
    }
}
