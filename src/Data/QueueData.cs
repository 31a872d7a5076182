/*
 * Plain record of one unit production queue entry: which unit, how many, which queue slot, the
 * total and remaining production time and the queue state. Every property just stores its value;
 * nothing here keeps SurplusTime within AllTime or advances it over time.
 */
using Common;
using Config;
using UnityEngine;

namespace Data
{
    public class QueueData
    {
        private uint m_id;
        /// <summary>
        /// 兵种id。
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

        private uint m_count;
        /// <summary>
        /// 兵种数量。
        /// </summary>
        public uint Count
        {
            get
            {
                return m_count;
            }
            set
            {
                m_count = value;
            }
        }

        private uint m_index;
        /// <summary>
        /// 队列索引。
        /// </summary>
        public uint Index
        {
            get
            {
                return m_index;
            }
            set
            {
                m_index = value;
            }
        }

        /// <summary>
        /// The total time has no unit or range enforced here, so zero or a negative value is kept
        /// if set that way.
        /// </summary>
        private long m_allTime;
        /// <summary>
        /// 生产全部时间。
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
        /// Stored independently of AllTime; the setter does not clamp, so a value above AllTime or
        /// below zero is kept as given.
        /// </summary>
        private long m_surplusTime;
        /// <summary>
        /// 生产剩余时间。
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
        /// Set by plain assignment, with no check on which ProduceState may follow which.
        /// </summary>
        private ProduceState m_state;
        /// <summary>
        /// 队列状态。
        /// </summary>
        public ProduceState State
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
