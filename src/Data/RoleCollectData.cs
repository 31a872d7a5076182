/*
 * Keeps the player's collection points keyed by the cell ID that WorldMap.GetCellID derives from
 * their coordinates. Lookups, adds and removals all go through that conversion, so one cell holds
 * at most one entry. IsFull compares the entry count against a limit of 20.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using UILogic;
using Config;
using Logic;
using Common;

namespace Data
{
    /// <summary>
    /// 采集点玩家数据;
    /// </summary>
    public class CollectData 
    {
        string m_name;
        uint m_coordX;
        uint m_coordY;
        uint m_type;
        /// <summary>
        /// 采集点等级;
        /// </summary>
        uint m_lv;

        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }
        public uint CoordX
        {
            get { return m_coordX; }
            set { m_coordX = value; }
        }
        public uint CoordY
        {
            get { return m_coordY; }
            set { m_coordY = value; }
        }
        public uint Type
        {
            get { return m_type; }
            set { m_type = value; }
        }
        public uint Lv
        {
            get { return m_lv; }
            set { m_lv = value; }
        }
    }

    /// <summary>
    /// 玩家采集点数据
    /// </summary>
    public class RoleCollectData : Singleton<RoleCollectData> 
    {
        /// <summary>
        /// Read only by IsFull.
        /// </summary>
        private const uint c_maxSize = 20;

        Dictionary<uint, CollectData> m_collectDataDict = new Dictionary<uint, CollectData>();

        /// <summary>
        /// Returns the live dictionary keyed by cell ID, not a copy.
        /// </summary>
        public Dictionary<uint, CollectData> GetCollectDataDict()
        {
            return m_collectDataDict;
        }

        public bool ContainsData(uint coordX, uint coordY)
        {
            uint uCellID = WorldMap.GetCellID (coordX, coordY);
            if (m_collectDataDict.ContainsKey (uCellID)) {
                return true;
            }
            return false;
        }

        public bool ContainsData(uint cellID)
        {
            if (m_collectDataDict.ContainsKey (cellID)) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Adding at an occupied cell replaces the stored object with the new one instead of
        /// merging their fields.
        /// </summary>
        public void AddCollectData(CollectData data)
        {
            uint uCellID = WorldMap.GetCellID (data.CoordX, data.CoordY);
            if (m_collectDataDict.ContainsKey (uCellID)) {
                m_collectDataDict [uCellID] = data;
            } else {
                m_collectDataDict.Add (uCellID, data);			
            }
        }

        /// <summary>
        /// Copies only Name and Type onto the object already stored, keeping its level and
        /// coordinates. It does nothing when the cell has no entry.
        /// </summary>
        public void ChangeCollectData(CollectData data)
        {
            uint uCellID = WorldMap.GetCellID (data.CoordX, data.CoordY);
            if (m_collectDataDict.ContainsKey (uCellID)) {
                m_collectDataDict [uCellID].Name = data.Name;
                m_collectDataDict [uCellID].Type = data.Type;
            }
        }

        /// <summary>
        /// Removing a cell with no entry logs an error and leaves the dictionary unchanged.
        /// </summary>
        public void DeleteCollectData(uint coordX, uint coordY)
        {
            uint uCellID = WorldMap.GetCellID(coordX, coordY);
            if (!m_collectDataDict.ContainsKey(uCellID))
            {
                Output.Error("RoleCollectData.DeleteCollectData() key = " + uCellID + " data does not exist!");
                return;
            }
            m_collectDataDict.Remove(uCellID);
        }

        public bool IsFull()
        {
            // Reports full at 20 or more entries; the >= also covers a count above the limit.
            if(m_collectDataDict.Count >= c_maxSize)
            {
                return true;
            }
            return false;
        }

        public void ClearCollectData()
        {
            m_collectDataDict.Clear();
        }
    }
}
