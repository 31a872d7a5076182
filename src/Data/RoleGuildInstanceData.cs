/*
 * Stores guild instance progress as a dictionary of per-stage data keyed from 1. SetInstanceData
 * rebuilds the whole dictionary from three bit masks and a list of monster HP values. The
 * remaining attack count and the current and reward stage IDs are plain fields. The daily attack
 * cap is computed on each read as the legion formula config value plus the VIP bonus for the
 * player's VIP level.
 */
using System.Collections.Generic;
using Config;
using UILogic;
using Logic;
using Common;

namespace Data
{
    /// <summary>
    /// 军团副本关卡数据
    /// </summary>
    public class GuildInstancePointsData
    {
        private bool m_open;            //!< 是否开启
        private bool m_complete;        //!< 是否完成
        private bool m_receive;         //!< 是否产生奖励
        private float m_hp;             //!< 怪物血量

        private List<TroopData> m_troopDataList = new List<TroopData>();

        public bool Open
        {
            get { return m_open; }
            set { m_open = value; }
        }

        public bool Complete
        {
            get { return m_complete; }
            set { m_complete = value; }
        }
       
        public bool Receive
        {
            get { return m_receive; }
            set { m_receive = value; }
        }

        /// <summary>
        /// 怪物血量百分比
        /// </summary>
        public float HP
        {
            get { return m_hp; }
            set { m_hp = value; }
        }

        public List<TroopData> GetTroopDataList()
        {
            return m_troopDataList;
        }
    }

    /// <summary>
    /// 玩家军团副本数据
    /// </summary>
    public class GuildInstanceData
    {
        private uint m_attackNum = 0;               //!< 剩余攻击次数
        private uint m_currentPointsID = 0;         //!< 当前开启的关卡ID
        private uint m_requestRewardPointsID = 0;   //!< 当前领奖关卡ID

        Dictionary<uint, GuildInstancePointsData> m_pointsDataDict = new Dictionary<uint, GuildInstancePointsData>();

        /// <summary>
        /// Their product, 25 with these values, is both the number of stages SetInstanceData
        /// creates and the number of mask bits it reads.
        /// </summary>
        public static uint s_instanceCount = 5;    //!< 副本数量
        public static uint s_pointsCount = 5;      //!< 关卡数

        /// <summary>
        /// 军团副本每天攻打次数上线
        /// </summary>
        public static uint s_maxAttackCopyCount
        {
            get 
            {
                var legionConfig = Singleton<ConfigManager>.Instance.LegionFormulaConfig.GetInfo();
                var vipInfo = Singleton<ConfigManager>.Instance.VIPConfig.GetInfo(Singleton<RoleBaseData>.Instance.VIP);
                return legionConfig.CpyMaxCount + vipInfo.LegionCopyCnt;
            }
        }

        public Dictionary<uint, GuildInstancePointsData> GetPointsDataDict()
        {
            return m_pointsDataDict;
        }

        public uint AttackNum
        {
            get { return m_attackNum; }
            set { m_attackNum = value; }
        }

        public uint CurrentPointsID
        {
            get { return m_currentPointsID; }
            set { m_currentPointsID = value; }
        }

        public uint RequestRewardPointsID
        {
            get { return m_requestRewardPointsID; }
            set { m_requestRewardPointsID = value; }
        }

        private bool GetBinary(int value, int pos)
        {
            // Tests bit pos of value: a value of 5 (binary 101) gives true for pos 0 and 2 and
            // false for pos 1.
            return (value & (1 << pos)) != 0 ? true : false;
        }

        public void SetInstanceData(int openInfo, int completeInfo, int receiveInfo, List<float> hpList)
        {
            // Clearing first means a repeated call does not hit duplicate keys in Add.
            m_pointsDataDict.Clear();
            var count = s_instanceCount * s_pointsCount;
            for (var i=0;i<count;++i)
            {
                GuildInstancePointsData pointsData = new GuildInstancePointsData();
                // Bit i of each mask belongs to stage ID i + 1, so an openInfo of 5 opens stages 1
                // and 3.
                pointsData.Open = GetBinary(openInfo, i);
                pointsData.Complete = GetBinary(completeInfo, i);
                pointsData.Receive = GetBinary(receiveInfo, i);
                // hpList must hold at least 25 values, or the indexer throws
                // ArgumentOutOfRangeException.
                pointsData.HP = hpList[i];
                m_pointsDataDict.Add((uint)(i+1), pointsData);
            }
        }

        public GuildInstancePointsData GetPointsData(uint id)
        {
            if (!m_pointsDataDict.ContainsKey(id))
            {
                return null;
            }
            return m_pointsDataDict[id];
        }

        /// <summary>
        /// Returns null while CurrentPointsID is 0, or any ID that SetInstanceData did not create,
        /// because stage keys start at 1.
        /// </summary>
        public GuildInstancePointsData GetCurrentPointsData()
        {
            return GetPointsData(m_currentPointsID);
        }
    }
}
