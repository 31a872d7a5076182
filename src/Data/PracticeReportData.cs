/*
 * Builds a practice battle report from three parts: the summary in PracticeReportBaseData, the
 * troop counts per side in Part, and the losses in Loss. Each part starts as a fresh object, so
 * RolePracticeData.AddReportData can write straight into nested fields without creating them
 * first.
 */
namespace Data
{
    #region 训练战报数据（基础数据）

    public class PracticeReportBaseData
    {
        /// <summary>
        /// 训练形式。
        /// </summary>
        public EPracticeType PracticeType
        {
            get;
            set;
        }

        /// <summary>
        /// 排名变化值。
        /// 正数表示上升名次，如：2表示胜利后，名次上升2名，即前进2名；
        /// 负数表示下降名次，如：-1表示失败后，名次下降1名，即后退1名；
        /// 0表示不变。
        /// </summary>
        public int RankChange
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
        /// 战斗时间。
        /// </summary>
        public string Date
        {
            get;
            set;
        }

        /// <summary>
        /// 是否胜利。
        /// </summary>
        public bool IsVictory
        {
            get;
            set;
        }
    }

    #endregion 训练战报数据（基础数据）

    #region 训练战报数据

    public class PracticeReportData
    {
        /// <summary>
        /// 索引（唯一id）。
        /// </summary>
        public uint Index
        {
            get;
            set;
        }

        /// <summary>
        /// Created eagerly so BaseData is non-null on a new report; the setter swaps the whole
        /// object, and any earlier reference still points at the replaced one.
        /// </summary>
        private PracticeReportBaseData mBaseData = new PracticeReportBaseData();
        /// <summary>
        /// 基础数据。
        /// </summary>
        public PracticeReportBaseData BaseData
        {
            get
            {
                return mBaseData;
            }
            set
            {
                mBaseData = value;
            }
        }

        /// <summary>
        /// Created eagerly because AddReportData writes the Attacker and Defender counts through
        /// Part without ever assigning Part.
        /// </summary>
        private PartCompInfo mPart = new PartCompInfo();
        /// <summary>
        /// 各方兵种的数量。
        /// </summary>
        public PartCompInfo Part
        {
            get { return mPart; }
            set { mPart = value; }
        }

        /// <summary>
        /// Likewise, AddReportData appends to the lists from GetAtkLossList and GetDefLossList on
        /// this object instead of assigning a new one.
        /// </summary>
        private TroopsLossInfo mLoss = new TroopsLossInfo();
        /// <summary>
        /// 双方军队的损失情况。
        /// </summary>
        public TroopsLossInfo Loss
        {
            get { return mLoss; }
            set { mLoss = value; }
        }
    }

    #endregion 训练战报数据
}
