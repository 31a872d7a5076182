/*
 * Holds three ID and index pairs as plain uint fields behind get/set properties, with no logic of
 * its own.
 */
using Config;

namespace UILogic
{
    public class StoreGoods
    {
        /// <summary>
        /// All six backing fields start at zero, so an instance from the empty constructor reports
        /// zero for every property until a setter runs. The setters store any value given, with no
        /// checks or side effects.
        /// </summary>
        private uint mMineID = 0;
        private uint mLessID = 0;
        private uint mManyID = 0;
        private uint mMineIndex = 0;
        private uint mLessIndex = 0;
        private uint mManyIndex = 0;

        public StoreGoods()
        {
        }

        public uint MineID
        {
            get { return mMineID; }
            set { mMineID = value; }
        }
        public uint LessID
        {
            get { return mLessID; }
            set { mLessID = value; }
        }
        public uint ManyID
        {
            get { return mManyID; }
            set { mManyID = value; }
        }
        public uint MineIndex
        {
            get { return mMineIndex; }
            set { mMineIndex = value; }
        }
        public uint LessIndex
        {
            get { return mLessIndex; }
            set { mLessIndex = value; }
        }
        public uint ManyIndex
        {
            get { return mManyIndex; }
            set { mManyIndex = value; }
        }
    }
}
