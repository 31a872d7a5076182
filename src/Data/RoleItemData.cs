/*
 * Holds the player's items in a singleton list of ItemData. Each entry has an item ID, a count and
 * its own PartData carrying a unique ID, strength level, refit level and equip state. Plain items
 * are found by ItemID and parts by Part.UID, and the filter methods join each entry with its
 * ItemConfig and PartConfig rows to split the list into equipped parts, idle parts and chips. A
 * second store maps tank type to AdditionData. Raising a part's refit level asks the part
 * strengthen UI whether a recover item is in use, and if it is not, lowers the strength level by a
 * configured amount.
 */
using Config;
using System;
using System.Collections.Generic;
using UILogic;
using Common;

namespace Data
{
    public class BaseGoods
    {
        public BaseGoods()
        {

        }

        /// <summary>
        /// 物品基础ID
        /// </summary>
        public uint ID { get; set; }
        
        /// <summary>
        /// 物品基础数量
        /// </summary>
        public uint Count { get; set; }
    }

    /// <summary>
    /// Part-specific state of an item entry; a fresh instance has UID 0, both levels at 0 and state
    /// Idle.
    /// </summary>
    public class PartData
    {      
        private uint m_uid = 0;
        private uint m_strengthLvl = 0;
        private uint m_refitLvl = 0;
        private Data.EPartState m_state = Data.EPartState.Idle;

        public PartData()
        {

        }

        public uint UID
        {
            get { return m_uid; }
            set { m_uid = value; }
        }

        public uint StrengthLvl
        {
            get { return m_strengthLvl; }
            set { m_strengthLvl = value; }
        }

        public uint RefitLvl
        {
            get { return m_refitLvl; }
            set { m_refitLvl = value; }
        }
        
        public EPartState State
        {
            get { return m_state; }
            set { m_state = value; }
        }
    }
    
    /// <summary>
    /// Every entry starts with its own default PartData, so code that reads Part.State or Part.UID
    /// can do so for any entry created here, part or not.
    /// </summary>
    public class ItemData
    {     
        private uint m_itemID = 0;
        private uint m_count = 0;
        private PartData m_part = new PartData();
        
        public ItemData()
        {

        }

        public uint ItemID
        {
            get { return m_itemID; }
            set { m_itemID = value; }
        }

        public uint Count
        {
            get { return m_count; }
            set { m_count = value; }
        }

        public PartData Part
        {
            get { return m_part; }
            set { m_part = value; }
        }
    }

    public class RoleItemData : Singleton<RoleItemData>
    {
        /// <summary>
        /// 玩家移动道具ID
        /// </summary>
        public static uint MoveBaseItemID = 5002;

        /// <summary>
        /// One list shared by plain items and parts; every lookup scans it in order and stops at
        /// the first match.
        /// </summary>
        private List<ItemData> mItemDataList = new List<ItemData>();
       
        /// <summary>
        /// Keyed by tank type, as read by GetPartAdditionData.
        /// </summary>
        private Dictionary<uint, AdditionData> mPartAdditionDataDic = new Dictionary<uint, AdditionData>();

        public RoleItemData()
        {

        }

        /// <summary>
        /// 玩家指挥书数量
        /// </summary>
        public uint CmdBookCount
        {
            get
            {
                // The item counted is the UpgradeCommandItem from the base formula config; holding
                // none gives 0 through GetCount.
                uint itemID = ConfigManager.Instance.BaseFormulaConfig.GetInfo().UpgradeCommandItem;
                return GetCount(itemID);
            }
        }

        /// <summary>
        /// 重铸零件降低等级
        /// </summary>
        public uint ReformPartDownLvl
        {
            get { return ConfigManager.Instance.PartFormulaConfig.GetInfo().RefitStrengDown; }
        }

        public List<ItemData> GetItemDataList()
        {
            return mItemDataList;
        }

        public Dictionary<uint, AdditionData> GetPartAdditionDataDic()
        {
            return mPartAdditionDataDic;
        }

        public void AddItemData(ItemData itemData)
        {
            mItemDataList.Add(itemData);
        }

        /// <summary>
        /// Returns the count of the first entry with that ItemID, or 0 without logging when the
        /// player holds none.
        /// </summary>
        public uint GetCount(uint id)
        {
            foreach (ItemData itemData in mItemDataList)
            {
                if (id == itemData.ItemID)
                {
                    return itemData.Count;
                }
            }

            return 0;
        }

        /// <summary>
        /// Replaces the count of the first entry with that ID, and removes the entry when the new
        /// count is 0.
        /// </summary>
        public void SetCount(uint id, uint count)
        {
            foreach (ItemData itemData in mItemDataList)
            {
                if (id == itemData.ItemID)
                {
                    if (count == 0)
                    {
                        mItemDataList.Remove(itemData);
                    }
                    else
                    {
                        itemData.Count = count;
                    }
                    return;
                }
            }

            if (count >= 0)     //出售道具数量会更新为0，需要新增插入
            {
                // When no entry has the ID, a new entry with this ID and count is appended.
                ItemData standData = new ItemData();
                standData.ItemID = id;
                standData.Count = count;
                mItemDataList.Add(standData);
            }
        }

        /// <summary>
        /// Equipped parts are entries whose Part.State is Use; the result is a new list built on
        /// each call.
        /// </summary>
        public List<ItemData> GetEquipPartList()
        {
            List<ItemData> resultContainer = new List<ItemData>();
            foreach (ItemData itemData in mItemDataList)
            {
                if (itemData.Part.State == EPartState.Use)
                {
                    resultContainer.Add(itemData);
                }
            }
            return resultContainer;
        }

        /// <summary>
        /// Keeps entries whose ItemConfig ItemType is 1, whose PartConfig Type is 1 and whose state
        /// is Idle. The PartConfig lookup runs only for ItemType 1, so other items need no
        /// PartConfig row.
        /// </summary>
        public List<ItemData> GetUnEquipPartList()
        {
            List<ItemData> resultContainer = new List<ItemData>();
            foreach (ItemData itemData in mItemDataList)
	        {
                ItemInfo itemInfo = ConfigManager.Instance.ItemConfig.GetInfo(itemData.ItemID);     
                if (itemInfo.ItemType == 1)
                {
                    PartInfo partInfo = ConfigManager.Instance.PartConfig.GetInfo(itemData.ItemID);
                    if (partInfo.Type == 1 && itemData.Part.State == EPartState.Idle)
                    {
                        resultContainer.Add(itemData);
                    }
                }
	        }
            return resultContainer;
        }

        /// <summary>
        /// Finds the part by UID; an unknown UID logs an error and returns 0, the same value as a
        /// part with no refits.
        /// </summary>
        public uint GetPartReformLvl(uint uID)
        {
            foreach (ItemData itemData in mItemDataList)
            {
                if (uID == itemData.Part.UID)
                {
                    return itemData.Part.RefitLvl;
                }
            }
            Output.Error(string.Format("RoleItemData.GetPartReformLvl(), uID={0} is error", uID));
            return 0;
        }

        public uint GetPartStrengthLvl(uint uID)
        {
            foreach (ItemData itemData in mItemDataList)
            {
                if (uID == itemData.Part.UID)
                {
                    return itemData.Part.StrengthLvl;
                }
            }
            Output.Error(string.Format("RoleItemData.GetPartStrengthLvl(), uID={0} is error", uID));
            return 0;
        }
        
        /// <summary>
        /// Uses the same ItemType 1 gate as GetUnEquipPartList, but keeps entries with PartConfig
        /// Type 2 and ignores the equip state.
        /// </summary>
        public List<ItemData> GetChipList()
        {
            List<ItemData> resultContainer = new List<ItemData>();
            foreach (ItemData itemData in mItemDataList)
            {
                uint itemType = ConfigManager.Instance.ItemConfig.GetInfo(itemData.ItemID).ItemType;
                if (itemType == 1)
                {
                    PartInfo info = ConfigManager.Instance.PartConfig.GetInfo(itemData.ItemID);
                    {
                        if (info.Type == 2)
                        {
                            resultContainer.Add(itemData);
                        }
                    }
                }
            }
            return resultContainer;
        }
        
        /// <summary>
        /// Builds the full idle part list only to test whether it is empty.
        /// </summary>
        public bool DepotHavePart()
        {
            List<ItemData> partList = GetUnEquipPartList();
            if (partList.Count > 0)
            {
                return true;
            }
            return false;
        }

        public bool DepotHaveChip()
        {
            List<ItemData> chipList = GetChipList();
            if (chipList.Count > 0)
            {
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// An unknown tank type logs an error and gives null.
        /// </summary>
        public AdditionData GetPartAdditionData(uint tankType)
        {
            AdditionData value;
            if (mPartAdditionDataDic.TryGetValue(tankType, out value))
            {
                return value;
            }
            Common.Output.Error(string.Format("RoleItemData.GetPartAdditionData(), tankType={0} is error", tankType));
            return null;
        }
        
        /// <summary>
        /// Maps class 1, 2 and 3 to the single bits 1, 2 and 4, so several classes can be combined
        /// into one typeSet mask. Any other class logs an error and returns 0, which matches no
        /// mask.
        /// </summary>
        public uint ClassToTypeSet(uint itemClass)
        {
            switch (itemClass)
            {
                case 1:
                    return 1;

                case 2:
                    return 2;

                case 3:
                    return 4;

                default:
                    Output.Error(string.Format("RoleItemData.ClassToTypeSet(), itemClass={0} is error", itemClass));
                    return 0;
            }
        }

        /// <summary>
        /// 获取配件类型为特质
        /// </summary>
        public bool HaveIdleSpecialPart(uint typeSet, EPartType partType)
        {
            // Returns true at the first entry whose PartConfig Type equals partType and whose
            // class bit is set in typeSet. Equipped entries are skipped only when partType is
            // EPartType.Part.
            foreach (ItemData itemData in mItemDataList)
            {
                ItemInfo info = ConfigManager.Instance.ItemConfig.GetInfo(itemData.ItemID);
                if (info.ItemType == 1)
                {
                    //忽略已经装备的
                    if (partType == EPartType.Part && itemData.Part.State == EPartState.Use)
                    {
                        continue;
                    }

                    PartInfo partInfo = ConfigManager.Instance.PartConfig.GetInfo(itemData.ItemID);
                    if (partInfo.Type == (uint)partType)
                    {
                        uint darkType = ClassToTypeSet(partInfo.Class);
                        // Since darkType is a single bit or 0, typeSet & darkType is either
                        // darkType or 0, so the three tests together ask whether that bit is in
                        // typeSet. Example: typeSet 5 (1|4) with class 3 gives darkType 4 and 5&4
                        // = 4, a match; class 2 gives darkType 2 and 5&2 = 0, no match.
                        bool isDormant = (typeSet & darkType) == 1u;
                        bool isPartial = (typeSet & darkType) == 2u;
                        bool isExpert = (typeSet & darkType) == 4u;
                        if (isDormant || isPartial || isExpert)
                        {
                            return true;
                        }
                    }
                }                
            }
            return false;
        }

        /// <summary>
        /// Removes the first entry whose part UID matches; returning right after Remove keeps the
        /// foreach from moving on over the changed list.
        /// </summary>
        public void RemovePartData(uint uID)
        {
            foreach (ItemData itemData in mItemDataList)
            {
                if (uID == itemData.Part.UID)
                {
                    mItemDataList.Remove(itemData);
                    return;
                }
            }
            Output.Error(string.Format("RoleItemData.RemovePartData, uID={0} is error", uID));
        }

        /// <summary>
        /// Removes the whole entry for that ItemID, whatever its count.
        /// </summary>
        public void RemoveChipData(uint itemID)
        {
            foreach (ItemData itemData in mItemDataList)
            {
                if (itemID == itemData.ItemID)
                {
                    mItemDataList.Remove(itemData);
                    return;
                }
            }
            Output.Error(string.Format("RoleItemData.RemoveChipData, itemID={0} is error", itemID));
        }

        /// <summary>
        /// Returns the changed entry so the caller can use it directly; an unknown UID logs an
        /// error and returns null.
        /// </summary>
        public ItemData ModifyPartState(uint uID, EPartState partState)
        {
            foreach (ItemData itemData in mItemDataList)
            {
                if (uID == itemData.Part.UID)
                {
                    itemData.Part.State = partState;
                    return itemData;
                }
            }
            Output.Error(string.Format("RoleItemData.ChangePartState, uID={0} is error", uID));
            return null;
        }

        public void UpPartReformLvl(uint uID)
        {
            foreach (ItemData itemData in mItemDataList)
            {
                if (uID == itemData.Part.UID)
                {
                    itemData.Part.RefitLvl += 1;

                    // Strength is lowered only when UseRecoverItem() reports false, so this data
                    // update depends on the part strengthen UI's current choice.
                    if (!UIManager.Instance.PartStrengthenUI.UseRecoverItem())
                    {
                        //洗星扣除等级
                        if (itemData.Part.StrengthLvl < ReformPartDownLvl)
                        {
                            // This branch keeps the unsigned level from wrapping below zero:
                            // strength 3 with a drop of 5 becomes 0, while strength 8 with a drop
                            // of 5 becomes 3.
                            itemData.Part.StrengthLvl = 0;
                        }
                        else
                        {
                            itemData.Part.StrengthLvl -= ReformPartDownLvl;
                        }
                    }

                    return;
                }
            }
            Output.Error(string.Format("RoleItemData.UpPartReformLvl(), uID={0} is error", uID));
        }

        /// <summary>
        /// Reads the configured OmnipotentItem ID once, then returns the count of the first
        /// matching entry, or 0.
        /// </summary>
        public uint GetOmnipotentChipCount()
        {
            PartFormulaInfo info = ConfigManager.Instance.PartFormulaConfig.GetInfo();
            foreach (ItemData itemData in mItemDataList)
            {
                if (info.OmnipotentItem == itemData.ItemID)
                {
                    return itemData.Count;
                }
            }
            return 0;
        }

        /// <summary>
        /// The collection objects are kept, so references already taken from the getters stay valid
        /// and see them empty.
        /// </summary>
        public void ClearItemData()
        {
            mItemDataList.Clear();
            mPartAdditionDataDic.Clear();
        }
    }
}
