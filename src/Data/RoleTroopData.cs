/*
 * Keeps the role's tanks in three lists (idle, defense and damaged) plus per-tank-type stat
 * bonuses. SetTankCount updates the lists: defense entries are keyed by position, the other lists
 * by tank ID, and a count of zero removes an entry. GetUsableTankCount adds up idle and defense
 * counts for one tank ID, and the repair methods price the damaged list from TankAttrConfig. A
 * bonus row must already be in the addition list before SetAdditionData can change it, since it
 * only updates rows that GetAdditionData finds.
 */
using System;
using System.Collections.Generic;
using Config;

namespace Data
{
    public class TroopData
    {
        /// <summary>
        /// Defense slot position. It is 0 for idle and damaged entries written by SetTankCount.
        /// </summary>
        private uint m_pos;           
        private uint m_id;            
        private uint m_count;          

        public uint Pos
        {
            get
            {
                return m_pos;
            }
            set
            {
                m_pos = value;
            }
        }

        public uint ID
        {
            get
            {
                return m_id;
            }
            set
            {
                m_id = value;
            }
        }

        public uint Count
        {
            get
            {
                return m_count;
            }
            set
            {
                m_count = value;
            }
        }
    }

    public class AdditionData
    {
        private ETankType m_tType;
        private float m_addHp;
        private float m_addAtk;
        private float m_addHit;
        private float m_addDodge;
        private float m_addCrit;
        private float m_armour;
        private float m_addDefense;
        private float m_addBreak;

        public ETankType TType
        {
            get
            {
                return m_tType;
            }
            set
            {
                m_tType = value;
            }
        }

        public float AddHp
        {
            get
            {
                return m_addHp;
            }
            set
            {
                m_addHp = value;
            }
        }

        public float AddAtk
        {
            get
            {
                return m_addAtk;
            }
            set
            {
                m_addAtk = value;
            }
        }

        public float AddHit
        {
            get
            {
                return m_addHit;
            }
            set
            {
                m_addHit = value;
            }
        }

        public float AddDodge
        {
            get
            {
                return m_addDodge;
            }
            set
            {
                m_addDodge = value;
            }
        }

        public float AddCrit
        {
            get
            {
                return m_addCrit;
            }
            set
            {
                m_addCrit = value;
            }
        }

        public float AddArmour
        {
            get
            {
                return m_armour;
            }
            set
            {
                m_armour = value;
            }
        }

        public float AddDefense
        {
            get
            {
                return m_addDefense;
            }
            set
            {
                m_addDefense = value;
            }
        }

        public float AddBreak
        {
            get
            {
                return m_addBreak;
            }
            set
            {
                m_addBreak = value;
            }
        }
    }

    public class RoleTroopData : Common.Singleton<RoleTroopData>
    {
        /// <summary>
        /// Idle tanks, one entry per tank ID.
        /// </summary>
        private List<TroopData> m_idleTroopList = new List<TroopData>();
        /// <summary>
        /// Defense tanks, one entry per position.
        /// </summary>
        private List<TroopData> m_defenseTroopList = new List<TroopData>();
        /// <summary>
        /// Damaged tanks, read by IsNeedRepair and the repair cost methods.
        /// </summary>
        private List<TroopData> m_damageTroopList = new List<TroopData>();

        private List<AdditionData> m_additionDataList = new List<AdditionData>();

        /// <summary>
        /// Any type other than Idle or Defense returns the damage list. The lists are returned
        /// live, not copied.
        /// </summary>
        public List<TroopData> GetTroopList(TroopType type)
        {
            if (type == TroopType.Idle)
            {
                return m_idleTroopList;
            }
            if (type == TroopType.Defense)
            {
                return m_defenseTroopList;
            }
            return m_damageTroopList;
        }

        public List<AdditionData> GetAdditionDataList()
        {
            return m_additionDataList;
        }

        /// <summary>
        /// Linear search that returns the first row for the tank type. With no match it logs an
        /// error and returns null.
        /// </summary>
        public AdditionData GetAdditionData(ETankType tType)
        {
            foreach (AdditionData data in m_additionDataList)
            {
                if (data.TType == tType)
                {
                    return data;
                }
            }
            Common.Output.Error(string.Format("RoleTroopData.GetAdditionData() tType={0} does not exist!", (uint)tType));
            return null;
        }

        public void SetAdditionData(ETankType tType, AttrType aType, float val)
        {
            AdditionData data = GetAdditionData(tType);
            // Protect maps to AddDefense and Armour to AddArmour. An AttrType not listed here logs
            // an error and leaves the row unchanged.
            switch (aType)
            {
                case AttrType.Hp:
                    data.AddHp = val;
                    break;
                case AttrType.Attack:
                    data.AddAtk = val;
                    break;
                case AttrType.Hit:
                    data.AddHit = val;
                    break;
                case AttrType.Dodge:
                    data.AddDodge = val;
                    break;
                case AttrType.Crit:
                    data.AddCrit = val;
                    break;
                case AttrType.Armour:
                    data.AddArmour = val;
                    break;
                case AttrType.Protect:
                    data.AddDefense = val;
                    break;
                case AttrType.Break:
                    data.AddBreak = val;
                    break;
                default:
                    Common.Output.Error(string.Format("RoleTroopData.SetAdditionData(), aType={0} is error", aType));
                    break;
            }
        }

        // 获取坦克可以上场数量，不包含战损。
        public uint GetUsableTankCount(uint id)
        {
            // Unknown tank IDs log an error and count as 0, even if the lists hold them.
            if (!ConfigManager.Instance.TankAttrConfig.GetInfoDict().ContainsKey(id))
            {
                Common.Output.Error(string.Format("RoleTroopData.GetTankCount(), In ConfigManager.Instance.TankAttrConfig, id={0} not exist", id));
                return 0;
            }

            //获取空闲的
            uint count = 0;
            // Idle holds one entry per tank ID, so the loop stops at the first match.
            foreach (TroopData data in m_idleTroopList)
            {
                if (id == data.ID)
                {
                    count += data.Count;
                    break;
                }
            }

            //获取驻守的
            foreach (TroopData data in m_defenseTroopList)
            {
                // Defense can hold the same tank ID at several positions, so all matches are
                // added. For example, idle 10 plus defense 3 and 4 at two positions gives 17.
                // Damaged tanks are not counted.
                if (id == data.ID)
                {
                    count += data.Count;
                }
            }
            return count;
        }

        // data层设置每个队列和出兵位的信息 Pos驻兵位置不需要
        public void SetTankCount(TroopType troopType, uint id, uint count, uint pos)
        {
            List<TroopData> dataList = GetTroopList(troopType);
            // Defense entries are matched by position, and their tank ID may change. Other lists
            // are matched by tank ID and ignore pos.
            if (troopType == TroopType.Defense)
            {
                foreach (TroopData data in dataList)
                {
                    if (pos == data.Pos)
                    {
                        if (count == 0)
                        {
                            // Removal inside the foreach is followed by an immediate return, so
                            // the enumeration never continues over the changed list.
                            dataList.Remove(data);
                            return;
                        }
                        data.ID = id;
                        data.Count = count;
                        return;
                    }
                }
            }
            else
            {
                foreach (TroopData data in dataList)
                {
                    if (id == data.ID)
                    {
                        if (count == 0)
                        {
                            dataList.Remove(data);
                        }
                        else
                        {
                            data.Count = count;
                        }
                        return;
                    }
                }
            }

            // When no entry matched, a nonzero count adds a new entry, and a zero count does
            // nothing.
            if (count != 0)
            {
                TroopData troopData = new TroopData();
                troopData.ID = id;
                troopData.Count = count;
                if (troopType == TroopType.Defense)
                {
                    troopData.Pos = pos;
                }
                else
                {
                    troopData.Pos = 0;
                }
                dataList.Add(troopData);
            }
        }
        
        // 是否存在故障坦克
        public bool IsNeedRepair()
        {
            if (m_damageTroopList.Count > 0)
            {
                return true;
            }
            return false;
        }

        public int GetDamageTroopCount()
        {
            return m_damageTroopList.Count;
        }

        // 获取维修花费的金钱
        public uint GetSumRepairCostGold()
        {
            uint sumMoney = 0;
            for (int n = 0; n < m_damageTroopList.Count; ++n)
            {
                uint tankID = (m_damageTroopList[n] as TroopData).ID;
                uint tankCount = (m_damageTroopList[n] as TroopData).Count;
                TankAttrInfo tankAttrData = ConfigManager.Instance.TankAttrConfig.GetInfo(tankID);
                // Each entry is rounded up before summing, so the total can be more than rounding
                // the whole. For example, two entries costing 1.5 each for one tank give 2 + 2 =
                // 4, not 3.
                sumMoney += (uint)Math.Ceiling(tankAttrData.RepairMoney * tankCount);
            }
            return sumMoney;
        }

        // 获取维修需要花费的紫晶矿
        public uint GetSumRepairCostAmethyst()
        {
            uint sumAmethyst = 0;
            for (int n = 0; n < m_damageTroopList.Count; ++n)
            {
                uint tankID = (m_damageTroopList[n] as TroopData).ID;
                uint tankCount = (m_damageTroopList[n] as TroopData).Count;
                TankAttrInfo tankAttrData = ConfigManager.Instance.TankAttrConfig.GetInfo(tankID);
                // No rounding is applied; RepairCrys times count is added as a whole number. For
                // example, 5 crystals for 3 tanks adds 15.
                sumAmethyst += tankAttrData.RepairCrys * tankCount;
            }
            return sumAmethyst;
        }

        // 清除兵种数据
        public void ClearTroopData()
        {
            m_idleTroopList.Clear();
            m_defenseTroopList.Clear();
            m_damageTroopList.Clear();
            // The bonus rows are cleared too, so they must be added again before SetAdditionData
            // can find them.
            m_additionDataList.Clear();
        }
    }
}
