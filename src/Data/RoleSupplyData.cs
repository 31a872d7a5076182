/*
 * Holds the role's supply points keyed by data-table ID, each with its best rating and whether it
 * can be attacked, plus the mop-up reward list and a daily refresh count. SetAttackResult records
 * a battle outcome. DailyReset and ResetAllSupplyCanAttack reopen every point, and SetCannotAttack
 * closes one. HaveFullStarNotAttack looks for a point rated at the full star value that is still
 * open.
 */
using System.Collections.Generic;
using UILogic;

namespace Data
{
    public class SupplyData
    {
        private uint mID;               //data表id
        private uint mAssess;           //最高评价
        private bool mCanAttack;

        //Data UI使用
        public uint ID
        {
            get { return mID; }
            set{ mID = value; }
        }

        //Data UI使用
        public uint Assess
        {
            get { return mAssess; }
            set { mAssess = value; }
        }

        //Data UI使用
        public bool CanAttack
        {
            get { return mCanAttack; }
            set { mCanAttack = value; }
        }
    }

    public class MopUpSupplyGet
    {
        private uint mSupplyID;
        private uint mExp;
        private uint mPrestige;
        /// <summary>
        /// ItemIDs is null until a caller assigns a list, because no list is created here.
        /// </summary>
        private List<uint> mItemID;

        public uint SupplyID
        {
            get { return mSupplyID; }
            set { mSupplyID = value; }
        }
        public uint Exp
        {
            get { return mExp; }
            set { mExp = value; }
        }
        public uint Prestige
        {
            get { return mPrestige; }
            set { mPrestige = value; }
        }
        public List<uint> ItemIDs
        {
            get { return mItemID; }
            set { mItemID = value; }
        }
    }

    public class RoleSupplyData : Common.Singleton<RoleSupplyData>
    {
        private const uint cFullStarCount = 3;//满星的值
        private uint mAlreadyRefreshCount;//已经刷新掉了几条产业链（当天的）
        private Dictionary<uint, SupplyData> mSupplyDataDic = new Dictionary<uint, SupplyData>();
        private List<MopUpSupplyGet> mMopUpSupplyGetList = new List<MopUpSupplyGet>();

        public uint AlreadyRefreshCount
        {
            get { return mAlreadyRefreshCount; }
            set { mAlreadyRefreshCount = value; }
        }

        //Data
        public Dictionary<uint, SupplyData> GetSupplyDataDic()
        {
            return mSupplyDataDic;
        }

        //Data
        public List<MopUpSupplyGet> GetMopUpSupplyGetList()
        {
            return mMopUpSupplyGetList;
        }

        //Data
        public uint GetSupplyAssess(uint id)
        {
            SupplyData tempInfo;
            // An unknown ID logs an error and returns 0, which looks the same as a point not yet
            // rated.
            if(mSupplyDataDic.TryGetValue(id, out tempInfo)) return tempInfo.Assess;

            Common.Output.Error(string.Format("RoleSupplyData.GetSupplyAssess(), id={0} is error", id));
            return 0;
        }

        //Data
        public void SetAttackResult(uint id, uint assess, bool canAttack)
        {
            SupplyData tempInfo;
            if (mSupplyDataDic.TryGetValue(id, out tempInfo))
            {
                // Only the best rating is kept, so a stored 2 and a new 1 leaves 2. CanAttack is
                // overwritten whatever the rating.
                if (assess > tempInfo.Assess)
                {
                    tempInfo.Assess = assess;
                }
                tempInfo.CanAttack = canAttack;
                return;
            }
            Common.Output.Error(string.Format("RoleSupplyData.SetAttackResult(), id={0} is error", id));
        }

        public void DailyReset()
        {
            // The count is set to the RefLineCount for the role's current VIP level rather than to
            // zero, and then every point is reopened for attack.
            mAlreadyRefreshCount = Common.Singleton<Config.ConfigManager>.Instance.VIPConfig.GetInfo(Common.Singleton<RoleBaseData>.Instance.VIP).RefLineCount;
            foreach(SupplyData data in mSupplyDataDic.Values)
            {
                data.CanAttack = true;
            }
        }

        // 由其他模块触发清除攻击征服地的CD
        public void SetCannotAttack(uint supplyID)
        {
            // Values are scanned by their ID field instead of looked up by key. An unknown ID
            // changes nothing and logs nothing.
            foreach (SupplyData data in mSupplyDataDic.Values)
            {
                if (supplyID == data.ID)
                {
                    data.CanAttack = false;
                    return;
                }
            }
        }

        public bool HaveFullStarNotAttack()
        {
            foreach(SupplyData data in mSupplyDataDic.Values)
            {
                // A point qualifies only with exactly the full star value of 3 and CanAttack set.
                // A point rated 2 never qualifies.
                if(data.Assess == cFullStarCount && data.CanAttack)
                {
                    return true;
                }
            }
            return false;
        }

        // 当VIP等级发生变化(性能考虑)是就要重置征服地的攻击状态
        public void ResetAllSupplyCanAttack()
        {
            foreach(SupplyData data in mSupplyDataDic.Values)
            {
                data.CanAttack = true;
            }
        }


        // 清空征服地数据
        public void ClearSupplyData()
        {
            mSupplyDataDic.Clear();
            mMopUpSupplyGetList.Clear();
        }
    }
}
