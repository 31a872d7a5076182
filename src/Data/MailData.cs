/*
 * Holds mail records as plain mutable objects: MailData joins a PBMailBase header, a MailReward
 * and a Src string. Both nested parts are created with each MailData, so Base and Reward can be
 * read on a fresh instance before anything is assigned, while Src starts null. The reward lists
 * are reachable only through getters and are filled in place.
 */
using System;
using System.Collections.Generic;

namespace Data
{
    //Mail Base
    public class PBMailBase
    {
        #region field
        private UInt32 mIndex;
        private UInt64 mRoleID;
        private string mTitle;
        private string mContent;
        private string mTime;
        private bool mReaded;
        #endregion field
        #region property
        public UInt32 Index
        {
            set { mIndex = value; }
            get { return this.mIndex; }
        }

        public UInt64 RoleID
        {
            set { mRoleID = value; }
            get { return this.mRoleID; }
        }

        public string Title
        {
            set { mTitle = value; }
            get { return this.mTitle; }
        }

        public string Content
        {
            set { mContent = value; }
            get { return this.mContent; }
        }

        public string Time
        {
            set { mTime = value; }
            get { return this.mTime; }
        }

        public bool Readed
        {
            set { mReaded = value; }
            get { return this.mReaded; }
        }
        #endregion property
    }//PBMailBase


    //Mail Reward
    public class MailReward
    {
        #region field
        /// <summary>
        /// Created with the object and exposed without a setter, so callers add to and clear this
        /// same list instance rather than replacing it; the same holds for the tank list below.
        /// </summary>
        private List<BaseGoods> mItemList = new List<BaseGoods>();
        private List<BaseGoods> mTankList = new List<BaseGoods>();
        #endregion field
        #region property

        /// <summary>
        /// HaveReward and CanAward are separate flags, and nothing in this class derives either of
        /// them from Gold, Exp, Prestige or the two lists.
        /// </summary>
        public Boolean HaveReward { get; set; }
        public Boolean CanAward { get; set; }
        public UInt64 Gold { get; set; }
        public UInt32 Exp { get; set; }
        public UInt32 Prestige { get; set; }

        public List<BaseGoods> ItemList
        {
            get { return this.mItemList; }
        }

        public List<BaseGoods> TankList
        {
            get { return this.mTankList; }
        }
        #endregion property
    }//MailReward


    //mail data
    public class MailData
    {
        #region field
        private string mSrc;
        private PBMailBase mBase = new PBMailBase();
        private MailReward mReward = new MailReward();
        #endregion field
        #region property
        public PBMailBase Base
        {
            // Accepts null, which replaces the default instance, so readers of Base must then
            // handle null; the Reward setter behaves the same way.
            set { mBase = value; }
            get { return this.mBase; }
        }

        public string Src
        {
            set { mSrc = value; }
            get { return this.mSrc; }
        }

        public MailReward Reward
        {
            set { mReward = value; }
            get { return this.mReward; }
        }
        #endregion property
    }//MailData
}
