/*
 * Holds the player's guild depot state in one singleton: the stored goods, the pending
 * applications for goods, and the depot log. Callers change it through the modify, add and remove
 * methods, and read it through getters that return the live lists, so edits made through a
 * returned list change the singleton itself. Goods are matched by type and ID when modified,
 * applications by their Order string, and log entries stay in insertion order, so the first one is
 * the oldest.
 */
using Common;
using System.Collections.Generic;
using Config;
using UILogic;

namespace Data
{
    /// <summary>
    /// 军团资物申请数据
    /// </summary>
    public class DepotApplyingData
    {
        /// <summary>
        /// 申请唯一编号
        /// </summary>
        public string Order { get; set; }

        /// <summary>
        /// 申请角色ID
        /// </summary>
        public ulong RoleID { get; set; }

        /// <summary>
        /// 申请角色名称
        /// </summary>
        public string RoleName { get; set; }

        /// <summary>
        /// 申请时间
        /// </summary>
        public long Date { get; set; }

        /// <summary>
        /// 申请物品类型
        /// </summary>
        public EGuildGoodsType GoodsType { get; set; }

        /// <summary>
        /// 申请物品ID
        /// </summary>
        public uint GoodsID { get; set; }

        /// <summary>
        /// 申请的数量
        /// </summary>
        public ulong GoodsCount { get; set; } 
    }

    /// <summary>
    /// One depot log entry: a timestamp, a log type and a list of string parameters that callers
    /// fill through GetParamList.
    /// </summary>
    public class DepotLogData
    {
        public DepotLogData()
        {

        }

        /// <summary>
        /// 日志时间
        /// </summary>
        public long Date { get; set; }

        /// <summary>
        /// 日志类型
        /// </summary>
        public EDepotLogType LogType { get; set; }

        /// <summary>
        /// 参数
        /// </summary>
        private List<string> mParamList = new List<string>(); 
        /// <summary>
        /// Returns this entry's own parameter list rather than a copy, so adding to the result
        /// fills this log entry.
        /// </summary>
        public List<string> GetParamList()
        {
            return mParamList;
        }
    }

    /// <summary>
    /// 军团资物
    /// </summary>
    public class DepotGoodsData
    {
        public DepotGoodsData()
        {

        }

        public EGuildGoodsType GoodsType { get; set; }

        /// <summary>
        /// 物品的ID
        /// </summary>      
        public uint ID { get; set; }

        /// <summary>
        /// 物品的数量
        /// </summary>      
        public ulong Count { get; set; }
    }

    /// <summary>
    /// 玩家的公会资物数据
    /// </summary>
    public class RoleGuildDepotData : Singleton<RoleGuildDepotData>
    {
        /// <summary>
        /// 资物列表
        /// </summary>
        private List<DepotGoodsData> mGoodsList = new List<DepotGoodsData>();
        public List<DepotGoodsData> GetGoodsList()
        {
            return mGoodsList;
        }

        /// <summary>
        /// 申请列表
        /// </summary>
        private List<DepotApplyingData> mApplyingList = new List<DepotApplyingData>();
        public List<DepotApplyingData> GetApplyingList()
        {
            return mApplyingList;
        }

        /// <summary>
        /// 日志列表 
        /// </summary>
        private List<DepotLogData> mDepotLogList = new List<DepotLogData>();
        public List<DepotLogData> GetDepotLogList()
        {
            return mDepotLogList;
        }

        public void RemoveGoodsData(DepotGoodsData goods)
        {
            // Matches on ID alone; the first entry with that ID is removed.
            foreach (DepotGoodsData data in mGoodsList)
            {
                if (goods.ID == data.ID)
                {
                    mGoodsList.Remove(data);
                    // Returning right after Remove keeps the foreach from advancing over a list it
                    // has just changed, which would make the List enumerator throw.
                    return;
                }
            }
            // Reached only when no entry has the ID; the list is left unchanged.
            Output.Error(string.Format("RoleGuildDepotData.RemoveGoodsData(), goods.ID={0} is error", goods.ID));
        }

        /// <summary>
        /// Upserts a goods entry: an entry with the same type and ID gets its count replaced, or is
        /// removed when count is 0, and otherwise a new entry is appended. Example: an entry (type
        /// A, ID 7, count 3) called with count 5 ends with count 5; called with count 0 it is
        /// removed.
        /// </summary>
        public void ModifyGoodsData(EGuildGoodsType goodsType, ulong goodsID, ulong count)
        {
            foreach (DepotGoodsData data in mGoodsList)
            {
                if (data.GoodsType == goodsType && goodsID == data.ID)
                {
                    if (count == 0)
                    {
                        mGoodsList.Remove(data);
                    }
                    else
                    {
                        data.Count = count;
                    }
                    return;
                }
            }

            DepotGoodsData goods = new DepotGoodsData();
            goods.GoodsType = goodsType;
            goods.ID = (uint)goodsID;
            goods.Count = count;
            mGoodsList.Add(goods);
        }

        /// <summary>
        /// When isAdd is true the application is appended as given, with no check for a repeated
        /// Order. When it is false, the first application whose Order equals applyingData.Order is
        /// removed, so only that field of the argument is read.
        /// </summary>
        public void ModifyApplyingData(bool isAdd, DepotApplyingData applyingData)
        {
            if (isAdd)
            {
                mApplyingList.Add(applyingData);
            }
            else
            {
                foreach (DepotApplyingData data in mApplyingList)
                {
                    if (applyingData.Order == data.Order)
                    {
                        mApplyingList.Remove(data);
                        return;
                    }
                }
                Output.Error(string.Format("RoleGuildDepotData.ModifyApplyingData(), applyingData.Order={0} is error", applyingData.Order));
            }
        }

        public void AddLogData(DepotLogData log)
        {
            mDepotLogList.Add(log);
        }

        /// <summary>
        /// Drops the oldest log entry, since AddLogData appends at the end; on an empty list it
        /// does nothing.
        /// </summary>
        public void RemoveFirstLogData()
        {
            if (mDepotLogList.Count > 0)
            {
                mDepotLogList.RemoveAt(0);
            }
        }

        /// <summary>
        /// True as soon as any pending application's RoleID equals the current player's ID from
        /// RoleBaseData; false for an empty list.
        /// </summary>
        public bool SelfIsApplyingGoods()
        {
            foreach (DepotApplyingData data in mApplyingList)
            {
                if (RoleBaseData.Instance.ID == data.RoleID)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The list objects themselves are kept, so references already taken from the getters stay
        /// valid and see the empty state.
        /// </summary>
        public void ClearData()
        {
            mGoodsList.Clear();
            mApplyingList.Clear();
            mDepotLogList.Clear();
        }
    }
}
