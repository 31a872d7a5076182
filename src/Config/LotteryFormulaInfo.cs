/*
 * Holds lottery settings in two groups: display and tip strings for the general and advanced
 * draws, then unsigned IDs, coin costs and level gates.
 */
using LitJson;

namespace Config
{
    public class LotteryFormulaInfo
    {
        /// <summary>
        /// The text fields come in parallel General and Advanced sets, covering free, enough-coin
        /// and not-enough-coin wording.
        /// </summary>
        public string GeneralFreeDesc;                                  //普通抽奖免费描述
        public string GeneralCoinEnoughDesc;                            //普通抽奖抽奖券足够描述
        public string GeneralCoinNotEnoughDesc;                         //普通抽奖抽奖券不够描述
        public string AdvancedFreeDesc;                                 //高级抽奖免费描述
        public string AdvancedCoinEnoughDesc;                           //抽奖卷足够描述
        public string AdvancedCoinNotEnoughDesc;                        //钻石足够描述
        public string CanClickBoxDesc;                                  //宝箱可点击描述
        public string GetGoodsDesc;                                     //获得物品描述
        public string GetTankDesc;                                      //获得战备描述
        public string GeneralLotteryTips;                               //普通抽奖奖励提示
        public string AdvancedLotteryTips;                              //高级抽奖奖励提示

        /// <summary>
        /// The remaining fields are unsigned, so costs and level gates cannot be negative and read
        /// as zero when unset.
        /// </summary>
        public uint LuckyCoinID;                                        //抽奖卷ID
        public uint GeneralCostCoinCount;                               //普通抽奖需要抽奖卷数量
        public uint AdvancedCostCoinCount;                              //高级抽奖需要抽奖卷数量
        public uint UnlockAdvancedReqLvl;                               //解锁高级抽奖要求等级
        public uint FreeAdvancedReqVIPLvl;                              //永久免费高级抽奖要求VIP等级
    }
}
