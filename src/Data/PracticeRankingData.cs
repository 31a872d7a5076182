namespace Data
{
    /// <summary>
    /// One row of the ranking list.
    /// </summary>
    public class PracticeRankingData
    {
        /// <summary>
        /// 玩家排名。
        /// </summary>
        public uint Rank
        {
            get;
            set;
        }

        /// <summary>
        /// 玩家名称。
        /// </summary>
        public string RoleName
        {
            get;
            set;
        }

        /// <summary>
        /// 玩家等级。
        /// </summary>
        public uint Lvl
        {
            get;
            set;
        }

        /// <summary>
        /// 玩家战力。
        /// </summary>
        public ulong Power
        {
            // ulong because power can exceed the uint range used for rank and level.
            get;
            set;
        }
    }
}
