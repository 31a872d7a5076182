/*
 * Maps a level to QB and gold reward amounts.
 */
using Common;
using UnityEngine;
using Config;
namespace Config
{
    public class LvlRewardInfo
    {
        public uint Idx;
        public uint Lvl;
        public uint RewardQB;
        public uint RewardGold;
    }    
}
