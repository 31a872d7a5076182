/*
 * Plain data holders for guild information, with no logic of their own. GuildBaseData carries a
 * guild's public profile. GuildSummaryData wraps one GuildBaseData and adds fund, experience and
 * the internal notice. GuildMemberData describes one member and GuildApplierData one applicant.
 * RoleGuildData keeps lists of the member and applier objects, holds one GuildSummaryData, and
 * resets its base fields one by one when the guild data is cleared.
 */
using Config;
using UILogic;

namespace Data
{
    /// <summary>
    /// Every string field in this class starts as null, so a fresh instance has no name, leader
    /// name or manifesto until they are assigned or cleared to empty.
    /// </summary>
    public class GuildBaseData
    {
        private ulong mGuildID;
        private string mGuildName;
        private string mDoyenName;
        private uint mRanking;
        private uint mGuildLvl;
        /// <summary>
        /// RoleGuildData sets MemberCount from the member list length whenever it adds or removes a
        /// member, and resets it to 0 on clear. RemoveMemberData treats a count of 0 as having
        /// nothing to remove.
        /// </summary>
        private uint mMemberCount;
        /// <summary>
        /// Guild power is a ulong but the power requirement below is a uint, so a requirement
        /// copied from a power value must fit in 32 bits.
        /// </summary>
        private ulong mGuildPower;
        private uint mJoinType;
        private uint mReqLvl;
        private uint mReqPower;
        private string mManifesto;

        /// <summary>
        /// 军团ID
        /// </summary>
        public ulong GuildID
        {
            get { return mGuildID; }
            set { mGuildID = value; }
        }

        /// <summary>
        /// 军团名字
        /// </summary>
        public string GuildName
        {
            get { return mGuildName; }
            set { mGuildName = value; }
        }

        /// <summary>
        /// 团长名字
        /// </summary>
        public string DoyenName
        {
            get { return mDoyenName; }
            set { mDoyenName = value; }
        }

        /// <summary>
        /// 军团排名
        /// </summary>
        public uint Ranking
        {
            get { return mRanking; }
            set { mRanking = value; }
        }

        /// <summary>
        /// 军团等级
        /// </summary>
        public uint GuildLvl
        {
            get { return mGuildLvl; }
            set { mGuildLvl = value; }
        }

        /// <summary>
        /// 成员数量
        /// </summary>
        public uint MemberCount
        {
            get { return mMemberCount; }
            set { mMemberCount = value; }
        }

        /// <summary>
        /// 军团战力
        /// </summary>
        public ulong GuildPower
        {
            get { return mGuildPower; }
            set { mGuildPower = value; }
        }

        /// <summary>
        /// 加入类型
        /// </summary>
        public uint JoinType
        {
            get { return mJoinType; }
            set { mJoinType = value; }
        }

        /// <summary>
        /// 关卡要求
        /// </summary>
        public uint ReqLvl
        {
            get { return mReqLvl; }
            set { mReqLvl = value; }
        }

        /// <summary>
        /// 战力要求
        /// </summary>
        public uint ReqPower
        {
            get { return mReqPower; }
            set { mReqPower = value; }
        }

        /// <summary>
        /// 宣言
        /// </summary>
        public string Manifesto
        {
            get { return mManifesto; }
            set { mManifesto = value; }
        }
    }

    /// <summary>
    /// Name and Signature default to empty strings, unlike the null string defaults in the guild
    /// and applier classes.
    /// </summary>
    public class GuildMemberData
    {
        private ulong mID;
        private string mName = string.Empty;
        private uint mLvl;
        private ulong mPower;
        private uint mContribute;
        private uint mWeekContribute;
        /// <summary>
        /// RoleGuildData reads Position. It maps values 0 to 3 to the labels R4 down to R1 and to
        /// configured position names, and SortMember orders the list by it.
        /// </summary>
        private uint mPosition;
        /// <summary>
        /// LastLogin is a signed long that nothing in these classes interprets; its unit comes from
        /// whoever fills it.
        /// </summary>
        private long mLastLogin;
        private string mSignature = string.Empty;
        /// <summary>
        /// RoleGuildData.SortMember overwrites Ranking with each member's 1-based place in
        /// descending power order, so a value set elsewhere does not survive a resort.
        /// </summary>
        private uint mRanking;
        private bool mIsOnline;
        private uint mHeadIcon;
        private uint mVipLvl;

        /// <summary>
        /// 角色ID
        /// </summary>
        public ulong ID
        {
            get { return mID; }
            set { mID = value; }
        }

        /// <summary>
        /// 角色名字 
        /// </summary>
        public string Name
        {
            get { return mName; }
            set { mName = value; }
        }

        /// <summary>
        /// 角色等级
        /// </summary>
        public uint Lvl
        {
            get { return mLvl; }
            set { mLvl = value; }
        }

        /// <summary>
        /// 成员战力 
        /// </summary>
        public ulong Power
        {
            get { return mPower; }
            set { mPower = value; }
        }

        /// <summary>
        /// 总贡献
        /// </summary>
        public uint Contribute
        {
            get { return mContribute; }
            set { mContribute = value; }
        }

        /// <summary>
        /// 周贡献
        /// </summary>
        public uint WeekContribute
        {
            get { return mWeekContribute; }
            set { mWeekContribute = value; }
        }

        /// <summary>
        /// 职位
        /// </summary>
        public uint Position
        {
            get { return mPosition; }
            set { mPosition = value; }
        }

        /// <summary>
        /// 最后登录时间
        /// </summary>
        public long LastLogin
        {
            get { return mLastLogin; }
            set { mLastLogin = value; }
        }

        /// <summary>
        /// 个性签名
        /// </summary>
        public string Signature
        {
            get { return mSignature; }
            set { mSignature = value; }
        }

        /// <summary>
        /// 贡献排行
        /// </summary>
        public uint Ranking
        {
            get { return mRanking; }
            set { mRanking = value; }
        }

        /// <summary>
        /// 是否在线
        /// </summary>
        public bool IsOnline
        {
            get { return mIsOnline; }
            set { mIsOnline = value; }
        }

        /// <summary>
        /// 头像ID
        /// </summary>
        public uint Head
        {
            get { return mHeadIcon; }
            set { mHeadIcon = value; }
        }

        /// <summary>
        /// VIP等级
        /// </summary>
        public uint VipLvl
        {
            get { return mVipLvl; }
            set { mVipLvl = value; }
        }
    }

    public class GuildSummaryData
    {
        /// <summary>
        /// The summary owns a GuildBaseData from construction, so BaseData is non-null unless a
        /// caller assigns null. RoleGuildData.ClearGuildData resets the fields of this object in
        /// place rather than replacing it.
        /// </summary>
        private GuildBaseData mBaseData = new GuildBaseData();
        private uint mFund;
        private uint mExp;
        /// <summary>
        /// InsideNotice starts as null and is set to an empty string by
        /// RoleGuildData.ClearGuildData.
        /// </summary>
        private string mInsideNotice;



        /// <summary>
        /// 军团基础数据
        /// </summary>
        public GuildBaseData BaseData
        {
            get { return mBaseData; }
            set { mBaseData = value; }
        }

        /// <summary>
        /// 军团资金
        /// </summary>
        public uint Fund
        {
            get { return mFund; }
            set { mFund = value; }
        }

        /// <summary>
        /// 当前经验
        /// </summary>
        public uint Exp
        {
            get { return mExp; }
            set { mExp = value; }
        }

        /// <summary>
        /// 内部公告
        /// </summary>
        public string InsideNotice
        {
            get { return mInsideNotice; }
            set { mInsideNotice = value; }
        }
    }

    /// <summary>
    /// An applicant carries only ID, name, level and power, and RoleGuildData finds one by ID when
    /// removing it. Name starts as null.
    /// </summary>
    public class GuildApplierData
    {
        private string mName;
        private ulong mID;
        private uint mLvl;
        private ulong mPower;

        /// <summary>
        /// ID
        /// </summary>
        public ulong ID
        {
            get { return mID; }
            set { mID = value; }
        }

        /// <summary>
        /// 名字
        /// </summary>
        public string Name
        {
            get { return mName; }
            set { mName = value; }
        }

        /// <summary>
        /// 等级
        /// </summary>
        public uint Lvl
        {
            get { return mLvl; }
            set { mLvl = value; }
        }

        /// <summary>
        /// 成员战力 
        /// </summary>
        public ulong Power
        {
            get { return mPower; }
            set { mPower = value; }
        }
    }
}
