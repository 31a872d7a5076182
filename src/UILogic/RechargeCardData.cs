using System;

namespace UILogic
{
    /// <summary>
    /// 月卡数据
    /// </summary>
    public class RechargeCardData
    {
        /// <summary>
        /// 月卡索引号.1,2,3.
        /// </summary>
        public uint Index { get; set; }

        /// <summary>
        /// 月卡剩余天数.
        /// </summary>
        public int SurplusDays { get; set; }

        /// <summary>
        /// 当天月卡奖励是否可以领取.
        /// </summary>
        public bool CanAward { get; set; }
    }
}
