/*
 * Ends a troop action. After Deserialize, Process deletes the matching task record and refreshes
 * its map cell, showing the return tip if the troop was coming back. It then removes the item from
 * both troop-list screens.
 */
using packet;
using System.IO;
using UILogic;
using Config;
using Data;
using Logic;

namespace Network.Handler
{
    public class SCActionEndHandler : HandlerBase
    {
        SCActionEnd m_packet;

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCActionEnd();
            MessageHandler.Deserialize(stream, m_packet);
        }

        public override void Process()
        {
            uint index = m_packet.Index;
            // The record may not exist, so it is checked first. Both screens are told to delete
            // the index in either case.
            if (Common.Singleton<RolePerformTaskData>.Instance.ContainsData(index))
            {
                PerformTaskData data = Common.Singleton<RolePerformTaskData>.Instance.GetPerformTaskData(index);
                if (data.State == TroopState.Back)
                {
                    string tips = Common.Singleton<ConfigManager>.Instance.SingleConfig.GetInfo().troopReturnTips;
                    FlyTips.ShowSingle(tips);
                }
                // The cell ID is taken from the record before the record is deleted, so the
                // building at that cell can still be refreshed afterwards.
                uint cellID = data.CellID;
                
                Common.Singleton<RolePerformTaskData>.Instance.DeletePerformTaskData(index);
                Common.Singleton<WorldMap>.Instance.RefurbishBuildingState(cellID);
            }
            Common.Singleton<UIManager>.Instance.EmbattleUI.DeletePerformTaskItem(index);
            Common.Singleton<UIManager>.Instance.MainUI.TroopProgressUI.DeletePerformTaskItem(index);
        }
    }
}
