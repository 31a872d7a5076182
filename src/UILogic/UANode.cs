/*
 * Holds plain data objects for the UI: a float value with its unit, two string lists kept apart by
 * even and uneven index, a gold amount with prop and tank reward lists, and an id with a name.
 */
using System.Collections.Generic;
using UnityEngine;
using Common;
using Module.Log;
using Protocol;
using ProtoObject;
using Config;

namespace UILogic
{
    public class ResValue
    {
        public float Val { get; set; }
        public string Unit { get; set; }
    }

    public class AnalyticCellData
    {
        /// <summary>
        /// The getters return these lists themselves, not copies, so callers fill and clear them in
        /// place.
        /// </summary>
        private List<string> mEvenIndexDataList = new List<string>();
        private List<string> mUnevenIndexDataList = new List<string>();

        public List<string> GetEvenDataList()
        {
            return mEvenIndexDataList;
        }

        public List<string> GetUnevenDataList()
        {
            return mUnevenIndexDataList;
        }
    }

    public class CellData
    {
        private ulong mGold;
        /// <summary>
        /// Both reward lists start empty and have no setter, so they can be filled but never
        /// replaced.
        /// </summary>
        private List<RewardGoodsInfo> mPropList = new List<RewardGoodsInfo>();
        private List<RewardGoodsInfo> mTankList = new List<RewardGoodsInfo>();

        public List<RewardGoodsInfo> PropList
        {
            get
            {
                return mPropList;
            }
        }

        public List<RewardGoodsInfo> TankList
        {
            get
            {
                return mTankList;
            }
        }

        public ulong Gold
        {
            get
            {
                return mGold;
            }
            set { mGold = value; }
        }
    }

    public class ItemParamJson
    {
        public ulong id;
        public string name;
    }
}
