namespace Data
{
    /// <summary>
    /// Holds the player's training counters and timers; RolePracticeData owns one instance and
    /// resets it on a new day.
    /// </summary>
    public class PracticeBaseData
    {
        /// <summary>
        /// 已进行的训练次数。
        /// </summary>
        public uint DoCount
        {
            get;
            set;
        }

        /// <summary>
        /// 剩余训练次数。
        /// </summary>
        public uint SurplusCount
        {
            get;
            set;
        }

        /// <summary>
        /// 上一次的排名。
        /// </summary>
        public uint LastRank
        {
            get;
            set;
        }

        /// <summary>
        /// 胜利次数。
        /// </summary>
        public uint WinCount
        {
            get;
            set;
        }

        /// <summary>
        /// 剩余冷却时间。
        /// </summary>
        public long WaitTime
        {
            // Seconds, counted down by RolePracticeData.Countdown and clamped at zero, never
            // negative.
            get;
            set;
        }

        /// <summary>
        /// 剩余领奖时间。
        /// </summary>
        public long RewardTime
        {
            // Seconds, counted down alongside WaitTime; the countdown timer stops only once both
            // are zero.
            get;
            set;
        }

        /// <summary>
        /// 购买训练次数。
        /// </summary>
        public uint BuyPracticeCount
        {
            get;
            set;
        }
    }
}
