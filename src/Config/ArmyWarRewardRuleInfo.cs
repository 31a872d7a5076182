/*
 * Links a point-count threshold to a reward index, both unsigned.
 */
using LitJson;

namespace Config
{
    public class ArmyWarRewardRuleInfo
    {
        public uint PointCnt;               //段位
        public uint RewardIdx;              //ID
    }
}
