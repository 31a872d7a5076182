/*
 * A plain holder for one build entry: two cell IDs, a resource index, an ID, a BuildState and two
 * signed time values, each exposed through a get/set property over a private field.
 */
using Common;
using UILogic;

namespace Data
{
    public class BuildData
    {
        public uint CellID
        {
            get { return m_cellID; }
            set { m_cellID = value; }
        }

        public uint ResCellID
        {
            get { return m_resCellID; }
            set { m_resCellID = value; }
        }

        public uint ResIndex
        {
            get { return m_resIndex; }
            set { m_resIndex = value; }
        }

        public uint Id
        {
            get { return m_id; }
            set { m_id = value; }
        }

        public BuildState State
        {
            get { return m_state; }
            set { m_state = value; }
        }

        public long AllTime
        {
            get { return m_allTime; }
            set { m_allTime = value; }
        }

        public long SurplusTime
        {
            get { return m_surplusTime; }
            set { m_surplusTime = value; }
        }


        /// <summary>
        /// The fields start at zero and at BuildState's default until a caller sets them, and no
        /// setter checks a range or links one value to another.
        /// </summary>
        private uint m_cellID;
        private uint m_resCellID;
        private uint m_resIndex;
        private uint m_id;
        private BuildState m_state;
        private long m_allTime;
        private long m_surplusTime;
    }
}
