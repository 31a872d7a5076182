/*
 * Keeps the list of guild IDs the role has applied to join. IsApplyJoinGuild scans the list
 * linearly, and RemoveApplyData logs an error when the ID is absent.
 */
using System.Collections.Generic;
using Common;

namespace Data
{
    public class RoleApplyGuildData : Singleton<RoleApplyGuildData>
    {
        private List<ulong> mApplyList = new List<ulong>();

        public List<ulong> GetApplyList()
        {
            return mApplyList;
        }

        public void ClearApplyData()
        {
            mApplyList.Clear();
        }

        public bool IsApplyJoinGuild(ulong guildID)
        {
            foreach(ulong temp in mApplyList)
            {
                if(guildID == temp)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Duplicates are not checked, and RemoveApplyData removes one matching entry per call, so
        /// an ID added twice needs two removals.
        /// </summary>
        public void AddApplyData(ulong guildID)
        {
            mApplyList.Add(guildID);
        }

        public void RemoveApplyData(ulong guildID)
        {
            foreach(ulong temp in mApplyList)
            {
                if(guildID == temp)
                {
                    mApplyList.Remove(temp);
                    return;
                }
            }
            Output.Error(string.Format("RoleApplyGuildData.RemoveApplyData(), guildID={0} is error", guildID));
        }
    }
}
