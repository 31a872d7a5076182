/*
 * Holds the player's guild state: the guild summary, the member and applicant lists, custom
 * position names, the join time and the guild instance data. Member changes go through methods
 * that update one member and then call SortMember. SortMember ranks members by power and reorders
 * the list: the entry matching RoleBaseData.Instance.ID comes first, then positions 3 and 2, then
 * positions 0 and 1. AddMemberData and RemoveMemberData keep BaseData.MemberCount equal to the
 * list length.
 */
using System;
using System.Collections.Generic;
using JNetwork;
using Config;
using UILogic;
using Common;

namespace Data
{
    /// <summary>
    /// 玩家的公会数据
    /// </summary>
    public class RoleGuildData : Singleton<RoleGuildData>
    {       
        /// <summary>
        /// One day in seconds: 1 * 24 * 3600 = 86400.
        /// </summary>
        private const uint cReqReachJoinTime = 1 * 24 * 3600;

	    private GuildSummaryData mSummaryData = new GuildSummaryData();
        private uint mGuildPos = 0;
        private List<String> mMemberPosNameList = new List<String>();
        private List<GuildMemberData> mMemberList = new List<GuildMemberData>();
        private List<GuildApplierData> mApplierList = new List<GuildApplierData>();
        private long mJoinTime = 0;
        private GuildInstanceData mInstanceData = new GuildInstanceData();

        public RoleGuildData()
        {

        }

        public uint GuildPos
        {
            get { return mGuildPos; }
            set { mGuildPos = value; }
        }

        public long JoinTime
        {
            get { return mJoinTime; }
            set { mJoinTime = value; }
        }

        public bool SatisfyJoinTimeReq
        {
            get
            {
                // This is the number of seconds elapsed since JoinTime, so a join 86400 or more
                // seconds ago meets the requirement.
                long passTime = UILogic.Global.CalculateToNowSumSeconds(JoinTime);
                if (passTime >= cReqReachJoinTime)
                {
                    return true;
                }
                return false;
            }
        }

        public GuildSummaryData SummaryData
        {
            get { return mSummaryData; }
            set { mSummaryData = value; }
        }

        public List<string> GetPosNameList()
        {
            return mMemberPosNameList;
        }

        public List<GuildMemberData> GetMemberList()
        {
            return mMemberList;
        }

        public List<GuildApplierData> GetApplierList()
        {
            return mApplierList;
        }

        public GuildInstanceData InstanceData
        {
            get { return mInstanceData; }
            set { mInstanceData = value; }
        }

        /// <summary>
        /// Writes by index into the position-name list, which starts empty. pos must be below the
        /// list's current Count, or the indexer throws ArgumentOutOfRangeException.
        /// </summary>
        public void ChangePosName(int pos, string posName)
        {
            mMemberPosNameList[pos] = posName;
        }

        public string ToPosStr(uint pos)
        {
            switch (pos)
            {
                // Position 0 maps to R4 and 3 to R1. Any other value logs an error and falls back
                // to R4.
                case 0:
                    return "R4";

                case 1:
                    return "R3";

                case 2:
                    return "R2";

                case 3:
                    return "R1";

                default:
                    {
                        Output.Error(string.Format("RoleGuildData.ToPosStr(), pos={0} is error", pos));
                        return "R4"; //默认从官员开始
                    }
            }
        }

        public string GetPosName(int pos)
        {
            // This loop acts as a bounds check. A non-empty custom name stored at index pos is
            // returned, while an empty name or an index past the end falls through to the
            // configured defaults.
            for (int i = 0; i < mMemberPosNameList.Count; ++i)
            {
                if (pos == i)
                {
                    string posName = mMemberPosNameList[i];
                    if (string.IsNullOrEmpty(posName) == false)
                    {
                        return posName;
                    }
                    else
                    {
                        break;
                    }                        
                }
            }

            SingleInfo pSingleInfo = ConfigManager.Instance.SingleConfig.GetInfo();
            // The configured defaults run in reverse order: position 0 uses GuildPosName3 and
            // position 3 uses GuildPosName0.
            switch (pos)
            {
                case 0:
                    {
                        return pSingleInfo.GuildPosName3;
                    }

                case 1:
                    {
                        return pSingleInfo.GuildPosName2;
                    }

                case 2:
                    {
                        return pSingleInfo.GuildPosName1;
                    }

                case 3:
                    {
                        return pSingleInfo.GuildPosName0;
                    }

                default:
                    {
                        Output.Error(string.Format("RoleGuildData.GetPosName(), pos={0} is error", pos));
                        return string.Empty;
                    }
            }
        }

        public void SortMember()
        {
	        if( mMemberList.Count <= 0 )
	        {
		        return;
	        }
	        // Higher power sorts first, so the numbering loop below gives the strongest member
	        // Ranking 1.
	        mMemberList.Sort(delegate(GuildMemberData x, GuildMemberData y)
	        {
		        return x.Power > y.Power ? -1 : 1;
	        });

	        //排序编号
	        for( int i = 0; i<mMemberList.Count; i++)
	        {
                GuildMemberData data = mMemberList[i];
		        data.Ranking = Convert.ToUInt32(i+1);
	        }

            // Example: A (position 3, power 900), B (position 3, 800), C (position 2, 700), self
            // (position 0, 600) and D (position 1, 500) are ranked 1 to 5 in that order. The final
            // list is self, B, A, C, D, because Insert(0) reverses the position 3 members. A
            // member whose position is not 0 to 3 is not copied back.
            List<GuildMemberData> headList = new List<GuildMemberData>();
            List<GuildMemberData> secondList = new List<GuildMemberData>();
	        GuildMemberData selfData = null;
	        foreach( GuildMemberData temp in mMemberList )
	        {
                if (RoleBaseData.Instance.ID == temp.ID)
                {
                    selfData = temp;
                }
                else if (temp.Position == 0 || temp.Position == 1)
                {
                    secondList.Add(temp);
                }
                else if (temp.Position == 3)
                {
                    headList.Insert(0, temp);
                }
                else if (temp.Position == 2)
                {
                    headList.Add(temp);
                }
	        }

	        // When the own entry is missing, the method stops here and leaves the members in power
	        // order with ranks already assigned.
	        if( selfData == null )
	        {
		        headList.Clear();
		        secondList.Clear();
		        return;
	        }
	        headList.Insert(0, selfData);
	        if( secondList.Count > 0 )
	        {
                foreach (GuildMemberData temp in secondList)
		        {
			        headList.Add( temp );
		        }
		        secondList.Clear();
	        }

	        mMemberList.Clear();
            foreach (GuildMemberData temp in headList)
	        {
		        mMemberList.Add( temp );
	        }
            headList.Clear();
        }

        public GuildMemberData GetMemberData(ulong id)
        {
            foreach (GuildMemberData data in mMemberList)
            {
                if (id == data.ID)
                {
                    return data;
                }
            }
            return null;
        }

        public void MemberPowerChanged(ulong id, ulong power)
        {
            if (mMemberList.Count == 0)
            {
                return;
            }
            foreach (GuildMemberData data in mMemberList)
            {
                if (id == data.ID)
                {
                    data.Power = power;
                    // SortMember replaces the list's contents, so the method returns at once
                    // instead of continuing the foreach over the changed list, which would throw.
                    SortMember();
                    return;
                }
            }
        }

        public void MemberPosChanged(ulong id, uint pos)
        {
            foreach (GuildMemberData data in mMemberList)
            {
                if (id == data.ID)
                {
                    data.Position = pos;
                    SortMember();
                    return;
                }
            }
        }

        public void MemberSignatureChanged(ulong id, string signature)
        {
            foreach (GuildMemberData data in mMemberList)
            {
                if (id == data.ID)
                {
                    data.Signature = signature;
                    return;
                }
            }
        }

        /// <summary>
        /// The new member is appended without checking its ID, so adding the same member twice
        /// keeps and counts two entries.
        /// </summary>
        public void AddMemberData(GuildMemberData data)
        {
            mMemberList.Add(data);
            SortMember();
            mSummaryData.BaseData.MemberCount = Convert.ToUInt32(mMemberList.Count);
        }

        public void RemoveMemberData(ulong id)
        {
            //自己可能还未加入过公会
            if (mSummaryData.BaseData.MemberCount == 0)
            {
                return;
            }
            foreach (GuildMemberData data in mMemberList)
            {
                if (id == data.ID)
                {
                    // The return right after Remove ends the foreach before the modified list is
                    // enumerated again, which would throw InvalidOperationException.
                    mMemberList.Remove(data);
                    SortMember();
                    mSummaryData.BaseData.MemberCount = Convert.ToUInt32(mMemberList.Count);
                    return;
                }
            }
        }

        public void AddApplierData(GuildApplierData data)
        {
            mApplierList.Add(data);
        }

        public void RemoveApplierData(ulong id)
        {
            if (mApplierList.Count == 0)
            {
                return;
            }
            foreach (GuildApplierData data in mApplierList)
            {
                if (id == data.ID)
                {
                    // As with members, returning right after Remove keeps the enumeration from
                    // continuing over the changed list.
                    mApplierList.Remove(data);
                    return;
                }
            }
        }

        public uint GetSelfGuildPos()
        {
            foreach (GuildMemberData data in mMemberList)
            {
                if (RoleBaseData.Instance.ID == data.ID)
                {
                    return data.Position;
                }
            }
            // A player not found in the list reads as position 0, the same value that a member at
            // position 0 returns.
            return 0;
        }

        /// <summary>
        /// Empties both lists and resets every summary field in place. GuildPos, JoinTime, the
        /// custom position names and the instance data are left as they were.
        /// </summary>
        public void ClearGuildData()
        {
            mMemberList.Clear();
            mApplierList.Clear();
            mSummaryData.BaseData.GuildID = 0;
            mSummaryData.BaseData.GuildName = string.Empty;
            mSummaryData.BaseData.DoyenName = string.Empty;
            mSummaryData.BaseData.Ranking = 0;
            mSummaryData.BaseData.GuildLvl = 0;
            mSummaryData.BaseData.MemberCount = 0;
            mSummaryData.BaseData.GuildPower = 0;
            mSummaryData.BaseData.JoinType = 0;
            mSummaryData.BaseData.ReqLvl = 0;
            mSummaryData.BaseData.ReqPower = 0;
            mSummaryData.BaseData.Manifesto = string.Empty;
            mSummaryData.Fund = 0;
            mSummaryData.Exp = 0;
            mSummaryData.InsideNotice = string.Empty;
        }
    }
}
