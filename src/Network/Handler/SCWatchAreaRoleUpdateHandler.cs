/*
 * Applies changes to player bases in the watched map area, branching on the packet's update type.
 * Info updates a cell's cached player data, MoveOut removes a cell and its building, and MoveIn
 * adds a player cell and builds it. LegionPoint updates a legion point's name and score progress.
 * Scene objects are touched only in the world scene, while the cached area data changes in any
 * scene.
 */
using System.IO;
using Common;
using Data;
using ProtoBuf;
using Scene;
using Logic;

using packet;

namespace Network.Handler
{
    public class SCWatchAreaRoleUpdateHandler : HandlerBase
    {
        private packet.SCWatchAreaRoleUpdate m_packet;

        public SCWatchAreaRoleUpdateHandler()
        {
        }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new packet.SCWatchAreaRoleUpdate();
            MessageHandler.Deserialize(stream, m_packet);
        }

        public override void Process()
        {
            switch (m_packet.UpdateType)
            {
                case packet.SCWatchAreaRoleUpdate.UpdateTypeEnum.Info:
                {
                    // Evaluated before UpdateData, so it reads the cell's cached data from before
                    // this packet is applied. A true result widens the refresh to every building.
                    bool isSelfArmyChange = IsSelfArmyChange(m_packet.ID, m_packet.CellID, m_packet.ArmyID);
                    Singleton<MapAreaData>.Instance.UpdateData(m_packet.ID, m_packet.CellID, m_packet.BaseLvl, m_packet.Level, m_packet.ArmyID, m_packet.IsProtected);
                    RefreshMapState(m_packet.CellID, isSelfArmyChange);
                }
                    break;

                case packet.SCWatchAreaRoleUpdate.UpdateTypeEnum.MoveOut:
                {
                    // The cache removal runs in every scene; only the building and decorator
                    // removal needs the world scene.
                    Singleton<MapAreaData>.Instance.RemoveData(m_packet.CellID);

                    if (Singleton<SceneManager>.Instance.CurrSceneType == SceneType.World)
                    {
                        int x,y;
                        // Coordinates come from the cell ID, for the decorator removal.
                        Singleton<MapDataManager>.Instance.GetCellCoord(m_packet.CellID, out x, out y);
                        Singleton<WorldBuildingManager>.Instance.DestroyBuilding(m_packet.CellID);
                        Singleton<MapDecoratorManager>.Instance.RemoveBuildingOnCell(x, y);
                    }
                }
                    break;

                case packet.SCWatchAreaRoleUpdate.UpdateTypeEnum.MoveIn:
                {
                    CellDynamicData roleInfo = new CellDynamicData();
                    // The cell ID packs both coordinates: for 123045, X = 123045 / 1000 = 123 and
                    // Y = 123045 % 1000 = 45.
                    roleInfo.CoordX = m_packet.CellID / 1000;
                    roleInfo.CoordY = m_packet.CellID % 1000;
                    roleInfo.CellType = 2u;
                    roleInfo.PlayerData = new PlayerData();
                    roleInfo.PlayerData.ID = m_packet.ID;
                    roleInfo.PlayerData.Level = m_packet.Level;
                    // Name arrives as UTF-8 bytes and is decoded over its full length.
                    roleInfo.PlayerData.Name = ConvertEx.UTF8ToStr(m_packet.Name, 0, m_packet.Name.Length);
                    roleInfo.PlayerData.BaseLevel = m_packet.BaseLvl;
                    roleInfo.PlayerData.ArmyID = m_packet.ArmyID;
                    roleInfo.PlayerData.IsProtected = m_packet.IsProtected;
                    Singleton<MapAreaData>.Instance.AddData(roleInfo);
                    
                    if (Singleton<SceneManager>.Instance.CurrSceneType == SceneType.World)
                    {
                        Singleton<WorldBuildingManager>.Instance.CreateBuilding(RoleBuildsData.PlayerBuildingID, roleInfo.CoordX, roleInfo.CoordY, true);
                        Singleton<MapDecoratorManager>.Instance.AddBuildingOnCell((int)roleInfo.CoordX, (int)roleInfo.CoordY);
                        Singleton<WorldBuildingManager>.Instance.RefurbishBuildingState(m_packet.CellID);
                    }
                }
                    break;

                case packet.SCWatchAreaRoleUpdate.UpdateTypeEnum.LegionPoint:
                {
                    // LegionPoint changes the static map config for the cell, not MapAreaData, and
                    // only when that cell exists and its CellType is 5.
                    Config.CellStaticData info = Singleton<Config.ConfigManager>.Instance.MapConfig.GetCellStaticData(m_packet.CellID);

                    if (info != null && info.CellType == 5u)
                    {
                        info.LegionName = ConvertEx.UTF8ToStr(m_packet.Name, 0, m_packet.Name.Length);
                        if (Singleton<SceneManager>.Instance.CurrSceneType == SceneType.World)
                        {
                            Singleton<WorldBuildingManager>.Instance.UpdateBuildingLegionName(m_packet.CellID);
                            // Progress is Level divided by BaseLvl as floats, e.g. 30 / 120 =
                            // 0.25; a BaseLvl of 0 gives an infinite or NaN value.
                            Singleton<WorldBuildingManager>.Instance.RefreshLegionPointScoreProgress(m_packet.CellID, (float)m_packet.Level/(float)m_packet.BaseLvl );
                        }
                    }

                }
                    break;

            }
        }

        /// <summary>
        /// Returns true only when the update is for the local role and the cached cell entry's
        /// ArmyID differs from the role's current ArmyID. Another role, or a missing cell or player
        /// entry, gives false.
        /// </summary>
        private bool IsSelfArmyChange(uint roleid,uint cellid,ulong newArmy)
        {
            //判断是否是自己
             if (Singleton<RoleBaseData>.Instance.ID != roleid)
             {
                 return false;
             }
            CellDynamicData roleInfo = Singleton<MapAreaData>.Instance.GetCellDynamicData(m_packet.CellID);

            if (roleInfo == null || roleInfo.PlayerData == null)
            {
                return false;
            }

            if (roleInfo.PlayerData.ArmyID != Singleton<RoleBaseData>.Instance.ArmyID)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// In the world scene, refreshes every building when isRefreshAll is set, otherwise only
        /// the building at cellid; in any other scene it does nothing.
        /// </summary>
        private void RefreshMapState(uint cellid, bool isRefreshAll)
        {
            if (Singleton<SceneManager>.Instance.CurrSceneType == SceneType.World)
            {
                if (isRefreshAll)
                {
                    Singleton<WorldBuildingManager>.Instance.RefurbishBuildingState();
                }
                else
                {
                    Singleton<WorldBuildingManager>.Instance.RefurbishBuildingState(cellid);
                }
            }

        }

    }
}
