namespace Data
{
    #region 训练记录数据

    /// <summary>
    /// One training record; Index is the key used to remove it and mark it read.
    /// </summary>
    public class PracticeRecordData
    {
        /// <summary>
        /// 唯一id。
        /// </summary>
        public uint Index
        {
            get;
            set;
        }

        /// <summary>
        /// 格式为：MM-DD HH:mm。
        /// </summary>
        public string Date
        {
            get;
            set;
        }

        /// <summary>
        /// 训练形式。
        /// </summary>
        public EPracticeType PracticeType
        {
            get;
            set;
        }

        /// <summary>
        /// 对手名称。
        /// </summary>
        public string EnemyName
        {
            get;
            set;
        }

        /// <summary>
        /// 是否胜利。
        /// </summary>
        public bool IsWin
        {
            get;
            set;
        }

        /// <summary>
        /// 是否挑战过。
        /// </summary>
        public bool IsFight
        {
            get;
            set;
        }

        /// <summary>
        /// 是否已读。
        /// </summary>
        public bool Readed
        {
            // Counted by GetUnreadRecordCount; once set true here it is only set back by replacing
            // the record.
            get;
            set;
        }

        /// <summary>
        /// 排名变化值。
        /// 正数表示上升名次，如：2表示胜利后，名次上升2名，即前进2名；
        /// 负数表示下降名次，如：-1表示失败后，名次下降1名，即后退1名；
        /// 0表示不变。
        /// </summary>
        public int Change
        {
            // Copied as is from the server report, so the sign rule above is the server's.
            get;
            set;
        }
    }

    #endregion 训练记录数据
}
