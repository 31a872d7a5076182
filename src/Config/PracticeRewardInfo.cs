/*
 * Grants gold and raw item and tank strings to ranks from RankBegin to RankEnd.
 */
using Common;
using UnityEngine;
using Config;
namespace Config
{
    public class PracticeRewardInfo
    {
        public uint Idx;
        public uint RankBegin;
        public uint RankEnd;
        public string RewardItems;
        public string RewardTanks;
        public uint RewardGold;
    }
}
