/*
 * Collects one set of tuning values as flat fields: tip and description strings, a starting group
 * number, lottery costs for one and ten draws, a display delay and a ranking threshold.
 */
using LitJson;

namespace Config
{
    public class KafkaFormulaInfo
    {
        public string ExploreTips;                                          //探索结束Tips
        public string RankingTips;                                          //排行差距Tips
        public uint MaterialBeginGroup;                                     //材料开始组号
        public string RewardItemDesc;                                       //物品奖励描述
        public uint LotteryOnceCostGold;                                    //抽奖一次花费的钻石
        public uint LotteryTenCostGold;                                     //抽奖十次花费的钻石
        /// <summary>
        /// A double, so the delay can be fractional.
        /// </summary>
        public double ShowTimeInterval;                                     //结算界面停留时间
        public uint RankingReqGoodsCount;                                   //排行要求商品数量
        public string ExploreRewardDesc;                                    //探索奖励描述
    }
}
