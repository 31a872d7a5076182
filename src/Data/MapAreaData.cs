/*
 * Caches dynamic world map cells near the player, keyed by the cell ID that
 * Logic.WorldMap.GetCellID makes from a cell's coordinates. Each cell holds a CellDynamicData,
 * which may point to a PlayerData for the role standing there. Two centres, one for the base area
 * and one for the watched area, are turned into rectangles by MapAreaManager.GetRefreshGridsRect.
 * ClearUnwatchedData drops cached cells that fall outside both rectangles. Lookups by ID or by
 * coordinates share one dictionary, and GetCellDynamicData logs an error and returns null on a
 * miss.
 */
using System.Collections.Generic;
using Common;

namespace Data
{
    public class PlayerData
    {
        public ulong ID
        {
            get { return m_ID; }
            set { m_ID = value; }
        }
        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }
        public uint Level
        {
            get { return m_level; }
            set { m_level = value; }
        }
        public uint BaseLevel
        {
            get { return m_baseLevel; }
            set { m_baseLevel = value; }
        }
        public uint Rank
        {
            get { return m_rank; }
            set { m_rank = value; }
        }
        public uint Power
        {
            get { return m_power; }
            set { m_power = value; }
        }
        public ulong ArmyID
        {
            get { return m_armyID; }
            set { m_armyID = value; }
        }
        public string ArmyName
        {
            get { return m_armyName; }
            set { m_armyName = value; }
        }
        public uint Head
        {
            get { return m_head; }
            set { m_head = value; }
        }

        public bool IsProtected
        {
            get { return m_isProtected; }
            set { m_isProtected = value; }
        }

        private ulong m_ID;
        private string m_name;
        private uint m_level;
        private uint m_baseLevel;
        private uint m_rank;
        private uint m_power;
        private ulong m_armyID;
        private string m_armyName;
        private uint m_head;
        private bool m_isProtected;
    }

    /// <summary>
    /// IsContainBuilding in MapAreaData treats a CellType of 0 as a cell with no building and any
    /// other value as a building.
    /// </summary>
    public class CellDynamicData
    {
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
        public uint CellType
        {
            get { return m_cellType; }
            set { m_cellType = value; }
        }        
        public bool IsMyRes
        {
            get { return m_isMyRes; }
            set { m_isMyRes = value; }
        }
        public PlayerData PlayerData
        {
            get { return m_playerData; }
            set { m_playerData = value;}
        }


        private uint m_coordX;
        private uint m_coordY;
        private uint m_cellType;
        private bool m_isMyRes;
        private PlayerData m_playerData;
    }

    public class MapAreaData : Singleton<MapAreaData>
    {
        public Coord BaseAreaCenter
        {
            get { return m_BaseAreaCenter; }
            set { m_BaseAreaCenter = value; }
        }
        public Coord WatchedAreaCenter
        {
            get { return m_WatchedAreaCenter; }
            set { m_WatchedAreaCenter = value; }
        }

        /// <summary>
        /// Returns the live dictionary and not a copy, so a caller that adds or removes entries
        /// changes this cache directly.
        /// </summary>
        public Dictionary<uint, CellDynamicData> GetCellDynamicDataDict()
        {
            return m_cellDataDict;
        }

        /// <summary>
        /// A cell is kept if it lies inside either refresh rectangle. For example, with rectangles
        /// (0,0)-(10,10) and (20,20)-(30,30), a cell at (5,5) stays and one at (15,15) is removed.
        /// The keys are gathered first and removed afterwards because removing from a Dictionary
        /// while enumerating it throws.
        /// </summary>
        public void ClearUnwatchedData()
        {
            List<uint> removeIdList = new List<uint>();
            Coord topLeft, bottomRight;

            Singleton<MapAreaManager>.Instance.GetRefreshGridsRect(m_BaseAreaCenter, out topLeft, out bottomRight);
            Coord topLeft2, bottomRight2;
            Singleton<MapAreaManager>.Instance.GetRefreshGridsRect(m_WatchedAreaCenter, out topLeft2, out bottomRight2);
            foreach (KeyValuePair<uint, CellDynamicData> pair in m_cellDataDict)
            {
                if (!IsInRect(pair.Value.CoordX, pair.Value.CoordY, topLeft, bottomRight)
                    && !IsInRect(pair.Value.CoordX, pair.Value.CoordY, topLeft2, bottomRight2))
                {
                    removeIdList.Add(pair.Key);

                }
            }

            for (int i = 0; i < removeIdList.Count; i++)
            {
                m_cellDataDict.Remove(removeIdList[i]);
            }
            removeIdList.Clear();
        }

        /// <summary>
        /// Tests only the watched-area rectangle; the base-area rectangle is not consulted here.
        /// </summary>
        public bool IsInWatchArea(uint x, uint y)
        {
            Coord topLeft, bottomRight;
            Singleton<MapAreaManager>.Instance.GetRefreshGridsRect(m_WatchedAreaCenter, out topLeft, out bottomRight);
            if (IsInRect(x, y, topLeft, bottomRight))
                return true;

            return false;
        }

        /// <summary>
        /// The key is rebuilt from the cell's own coordinates, so adding data for an existing cell
        /// replaces the old entry instead of adding a second one.
        /// </summary>
        public void AddData(CellDynamicData data)
        {
            uint key = Logic.WorldMap.GetCellID(data.CoordX, data.CoordY);
            m_cellDataDict[key] = data;
        }

        public void RemoveData(uint cellId)
        {
            m_cellDataDict.Remove(cellId);
        }
        /// <summary>
        /// Does nothing if the cell is not cached, and logs an error if the cell now holds a
        /// different role. A level or baseLvl of 0 keeps the old value. ArmyID and IsProtected are
        /// always written, so an armyID of 0 overwrites the stored guild.
        /// </summary>
        public void UpdateData(uint role_id ,uint cellid, uint baseLvl, uint level, ulong armyID,bool isProtected)
        {
            if (!ContainsData(cellid))
                return;
            
            CellDynamicData data = GetCellDynamicData(cellid);
            if (data.PlayerData.ID != role_id)
            {
                Output.Error("can't update map cell data to " + role_id + " now it's " + data.PlayerData.ID);
                return;
            }

            if (level != 0)
            {
                data.PlayerData.Level = level;
            }
            
            if(baseLvl != 0)
            {
                data.PlayerData.BaseLevel = baseLvl;
            }

            data.PlayerData.ArmyID = armyID;
            data.PlayerData.IsProtected = isProtected;
        }

        /// <summary>
        /// Both bounds are inclusive. With topLeft (10,10) and bottomRight (20,20), the point
        /// (20,15) is inside and (21,15) is outside.
        /// </summary>
        private bool IsInRect(uint x, uint y, Coord topLeft, Coord bottomRight)
        {
            if(topLeft.X <= x && x <= bottomRight.X && topLeft.Y <= y && y <= bottomRight.Y)
            {
                return true;
            }
            
            return false;
        }
        /// <summary>
        /// Looks the cell up through MapDataManager.GetCellID with int coordinates. It finds an
        /// entry only if that ID matches the one WorldMap.GetCellID produced when AddData stored
        /// the cell.
        /// </summary>
        public bool IsContainBuilding(int x, int y)
        {
            uint cellID = Singleton<MapDataManager>.Instance.GetCellID(x, y);
            if (m_cellDataDict.ContainsKey(cellID))
            {
                CellDynamicData data = m_cellDataDict[cellID];
                if(data.CellType != 0)
                {
                    return true;
                }
            }
            return false;
        }
        public bool ContainsData(uint cellID)
        {
            if (m_cellDataDict.ContainsKey(cellID))
                return true;

            return false;
        }
        public bool ContainsData(uint coordX, uint coordY)
        {
            uint cellID = Logic.WorldMap.GetCellID(coordX, coordY);
            return ContainsData(cellID);
        } 
        /// <summary>
        /// Logs an error and returns null when the ID is absent. Callers that may miss should check
        /// ContainsData first, as UpdateData does.
        /// </summary>
        public CellDynamicData GetCellDynamicData(uint cellID)
        {
            if(m_cellDataDict.ContainsKey(cellID))
            {
                return m_cellDataDict[cellID];
            }
            else
            {
                Output.Error("MapAreaData.GetCellDynamicData() key = " + cellID + " cell info does not exist!");
            }
            return null;
        }
        public CellDynamicData GetCellDynamicData(uint coordX, uint coordY)
        {
            uint cellID = Logic.WorldMap.GetCellID(coordX, coordY);
            return GetCellDynamicData(cellID);
        }

        /// <summary>
        /// Besides emptying the cache, sets both centres to null, so they hold no area until a
        /// caller assigns them again.
        /// </summary>
        public void ClearCellDynamicData()
        {
            m_cellDataDict.Clear();
            m_BaseAreaCenter = null;
            m_WatchedAreaCenter = null;
        }

        private Coord m_BaseAreaCenter;
        private Coord m_WatchedAreaCenter;
        Dictionary<uint, CellDynamicData> m_cellDataDict = new Dictionary<uint, CellDynamicData>();
    }
}
