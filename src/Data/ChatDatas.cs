/*
 * Holds one chat message as plain mutable data. ChatData pairs the message text with a
 * ChatBaseData that carries the sender's name, ID, level, rank, VIP level, power, army group name,
 * time text and head icon ID. Neither class validates or converts anything, and every property
 * reads and writes its backing field directly.
 */
namespace Data
{
    /// <summary>
    /// 聊天信息
    /// </summary>

    public class ChatBaseData
    {
        /// <summary>
        /// Name and ArmyGroupName start as empty strings, but Time starts as null, so code that
        /// reads Time on a fresh instance must handle null.
        /// </summary>
        private string mName = string.Empty;
        private ulong mID;
        private uint mLevel;
        private uint mRank;
        private uint mVIP;
        private ulong mPower;
        private string mArmyGroupName = string.Empty;
        private string mTime;
        private uint mHead;
        /// <summary>
        /// 姓名
        /// </summary>
        public string Name
        {
            get { return mName; }
            set { mName = value; }
        }

        /// <summary>
        /// 角色ID
        /// </summary>
        public ulong ID
        {
            get { return mID; }
            set { mID = value; }
        }

        /// <summary>
        /// 等级
        /// </summary>
        public uint Level
        {
            get { return mLevel; }
            set { mLevel = value; }
        }

        /// <summary>
        /// 军衔
        /// </summary>
        public uint Rank
        {
            get { return mRank; }
            set { mRank = value; }
        }

        /// <summary>
        /// VIP等级
        /// </summary>
        public uint VIP
        {
            get { return mVIP; }
            set { mVIP = value; }
        }

        /// <summary>
        /// 战力
        /// </summary>
        public ulong Power
        {
            get { return mPower; }
            set { mPower = value; }
        }

        /// <summary>
        /// 军团名
        /// </summary>
        public string ArmyGroupName
        {
            get { return mArmyGroupName; }
            set { mArmyGroupName = value; }
        }

        /// <summary>
        /// 时间
        /// </summary>
        public string Time
        {
            get { return mTime; }
            set { mTime = value; }
        }

        /// <summary>
        /// 头像ID
        /// </summary>
        public uint Head
        {
            get { return mHead; }
            set { mHead = value; }
        }


    }

    public class ChatData
    {
        /// <summary>
        /// Each ChatData starts with its own ChatBaseData, so Base is non-null unless a caller
        /// assigns null. Assigning through the setter stores the given reference and does not copy
        /// it.
        /// </summary>
        private ChatBaseData mBase = new ChatBaseData();
        /// <summary>
        /// Content is null until it is set.
        /// </summary>
        private string mContent;

        /// <summary>
        /// 聊天基础数据
        /// </summary>
        public ChatBaseData Base
        {
            get { return mBase; }
            set { mBase = value; }
        }

        /// <summary>
        /// 聊天内容
        /// </summary>
        public string Content
        {
            get { return mContent; }
            set { mContent = value; }
        }
    }
}
