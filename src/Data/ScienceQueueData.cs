/*
 * Plain record of one research queue entry: the research id, its total and remaining time and its
 * state. Each value is stored as given, with nothing tying SurplusTime to AllTime.
 */
using Common;
using Config;
using UnityEngine;

namespace Data
{
    public class ScienceQueueData
    {
        private uint m_id;
        /// <summary>
        /// 研究id。
        /// </summary>
        public uint Id
        {
            get
            {
                return m_id;
            }
            set
            {
                m_id = value;
            }
        }

        private long m_allTime;
        /// <summary>
        /// 全部时间。
        /// </summary>
        public long AllTime
        {
            get
            {
                return m_allTime;
            }
            set
            {
                m_allTime = value;
            }
        }

        /// <summary>
        /// Neither time setter clamps, so a negative remaining time, or one larger than AllTime, is
        /// kept unchanged.
        /// </summary>
        private long m_surplusTime;
        /// <summary>
        /// 剩余时间。
        /// </summary>
        public long SurplusTime
        {
            get
            {
                return m_surplusTime;
            }
            set
            {
                m_surplusTime = value;
            }
        }

        /// <summary>
        /// Set by plain assignment, with no check on which ScienceState may follow which.
        /// </summary>
        private ScienceState m_state;
        /// <summary>
        /// 研究队列状态。
        /// </summary>
        public ScienceState State
        {
            get
            {
                return m_state;
            }
            set
            {
                m_state = value;
            }
        }
    }
}
