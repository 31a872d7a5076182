/*
 * Holds what is needed to replay one practice battle: the scene, both camps and the ordered
 * rounds. RolePracticeData keeps these in a list looked up by Index and copies their fields into
 * the BattleReportData singleton when a replay starts.
 */
using System.Collections.Generic;

namespace Data
{
    public class PracticePlaybackData
    {
        /// <summary>
        /// 索引（唯一id）。
        /// </summary>
        public uint Index;

        private uint m_sceneID;
        /// <summary>
        /// 场景ID。
        /// </summary>
        public uint SceneID
        {
            get
            {
                return m_sceneID;
            }
            set
            {
                m_sceneID = value;
            }
        }

        /// <summary>
        /// Starts as an empty camp, so AttackerData is non-null on a new instance unless a caller
        /// assigns null; the same holds for DefenserData.
        /// </summary>
        private BattleCampData m_attackerData = new BattleCampData();
        /// <summary>
        /// 攻击方数据。
        /// </summary>
        public BattleCampData AttackerData
        {
            get
            {
                return m_attackerData;
            }
            set
            {
                m_attackerData = value;
            }
        }

        private BattleCampData m_defenserData = new BattleCampData();
        /// <summary>
        /// 防守方数据。
        /// </summary>
        public BattleCampData DefenserData
        {
            get
            {
                return m_defenserData;
            }
            set
            {
                m_defenserData = value;
            }
        }

        /// <summary>
        /// Has no setter and is reached only through GetRoundDataList, which returns the live list,
        /// so callers fill the rounds in place.
        /// </summary>
        private List<RoundData> m_roundDataList = new List<RoundData>();
        public List<RoundData> GetRoundDataList()
        {
            return m_roundDataList;
        }
    }
}
