/*
 * Keys success and failure reward strings by reward ID and rank.
 */
using LitJson;

namespace Config
{
    public class BossRewardInfo
    {
        public uint RewardID;              
        public uint Rank;                  
        public string Success;              
        public string Fail;
    }
}
