/*
 * Switches a troop action to returning. After Deserialize, Process updates the task record,
 * refreshes its map cell and pushes the record to both troop-list screens.
 */
using packet;
using System.IO;
using UILogic;
using Data;
using Logic;

namespace Network.Handler
{
    public class SCActionReturnHandler : HandlerBase
    {
        SCActionReturn m_packet;

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCActionReturn();
            MessageHandler.Deserialize(stream, m_packet);
        }

        public override void Process()
        {
            PerformTaskData data = Common.Singleton<RolePerformTaskData>.Instance.GetPerformTaskData(m_packet.Index);
            data.State = TroopState.Back;
            // Total and remaining time both take the packet's time, so the return starts with its
            // full duration left, e.g. 60 of 60.
            data.AllTime = m_packet.Time;
            data.SurplusTime = m_packet.Time;
            
            Common.Singleton<WorldMap>.Instance.RefurbishBuildingState(data.CellID);
            Common.Singleton<UIManager>.Instance.EmbattleUI.ModifyPerformTaskItem(data);
            Common.Singleton<UIManager>.Instance.MainUI.TroopProgressUI.ModifyPerformTaskItem(data);
        }
    }
}
