/*
 * Applies a map-view reply from the server to MapAreaData. IsAll decides whether the whole dynamic
 * cell dictionary is emptied or only ClearUnwatchedData runs. Each cell then either writes a
 * legion name into the configured static cell (type 5) or becomes a new CellDynamicData, with
 * player details attached when present. In the world scene, buildings are then refreshed from the
 * new data, and the radar-scan popup is hidden either way.
 */
using System.IO;
using Network;
using Common;
using Common.Utils;
using Config;
using Data;
using Scene;
using UILogic;
using Logic;
using packet;

namespace Network.Handler
{
    public class SCLookMapBackHandler : HandlerBase
    {
        private packet.SCLookMapBack m_packet;

        public SCLookMapBackHandler()
        {

        }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new packet.SCLookMapBack();
            MessageHandler.Deserialize<packet.SCLookMapBack>(stream, m_packet);
        }

        public override void Process()
        {
            bool isAll = m_packet.IsAll;
            if (isAll)
            {
                // A full update empties the dynamic dictionary first, so cells missing from this
                // reply are dropped.
                Singleton<MapAreaData>.Instance.GetCellDynamicDataDict().Clear();
            }
            else
            {
                Singleton<MapAreaData>.Instance.ClearUnwatchedData();
            }

            foreach (packet.SCLookMapBack.Cell cell in m_packet.Cells)
            {
                // Cells of type 5 never add a dynamic entry; they only write a legion name into
                // the configured static cell at the same coordinates.
                if (cell.CellType == 5)
                {
                    CellStaticData cellStaticData = Singleton<ConfigManager>.Instance.MapConfig.GetCellStaticData(cell.X, cell.Y);
                    // If no static cell is configured at those coordinates, the cell is ignored.
                    if (cellStaticData != null)
                    {
                        cellStaticData.LegionName = ConvertEx.UTF8ToStr(cell.LegionName, 0, cell.LegionName.Length);
                        // The building's label is updated only when the world scene is current;
                        // otherwise only the stored name changes.
                        if (Singleton<SceneManager>.Instance.CurrSceneType == SceneType.World)
                        {
                            uint buildingID = Singleton<MapDataManager>.Instance.GetCellID((int)cell.X, (int)cell.Y);
                            Singleton<WorldBuildingManager>.Instance.UpdateBuildingLegionName(buildingID);
                        }
                    }
                }
                else
                {
                    CellDynamicData cellDynamicData = new CellDynamicData();
                    cellDynamicData.CoordX = cell.X;
                    cellDynamicData.CoordY = cell.Y;
                    cellDynamicData.CellType = cell.CellType;
                    cellDynamicData.IsMyRes = cell.IsMyRes;
                    // A cell without a Role leaves PlayerData unset on its dynamic record.
                    if (cell.Role != null)
                    {
                        PlayerData playerData = new PlayerData();
                        playerData.ID = cell.Role.ID;
                        playerData.Name = ConvertEx.UTF8ToStr(cell.Role.Name, 0, cell.Role.Name.Length);
                        playerData.BaseLevel = cell.Role.BaseLvl;
                        playerData.IsProtected = cell.Role.IsProtected;
                        playerData.ArmyID = cell.Role.ArmyID;
                        playerData.Level = cell.Role.Level;
                        cellDynamicData.PlayerData = playerData;
                    }
                    Singleton<MapAreaData>.Instance.AddData(cellDynamicData);
                }
            }

            SceneManager sceneManager = Singleton<SceneManager>.Instance;
            if (sceneManager.CurrSceneType == SceneType.World)
            {
                // Both refreshes run after every cell has been added, so they see the whole reply
                // at once.
                Singleton<WorldBuildingManager>.Instance.RefurbishByDynamicData();
                Singleton<WorldBuildingManager>.Instance.RefurbishBuildingState();
            }

            // The radar-scan popup is hidden even when the reply has no cells.
            Singleton<PopupManager>.Instance.HidePopup(PopupType.RadarScan);
        }
    }
}
