/*
 * Holds one entry of a challenge ranking list as plain settable properties with no validation.
 * Nothing here keeps Key and Ranking in step, so whoever fills an entry sets both.
 */
namespace Data
{
    public class PracticeChallengeRankData
    {
        /// <summary>
        /// 排名格式为：#名次。如：#1, #2, #10, #100
        /// </summary>
        public string Key
        {
            get;
            set;
        }

        /// <summary>
        /// 排名。
        /// </summary>
        public uint Ranking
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
    }
}
