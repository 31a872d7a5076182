/*
 * Replaces the troops of one running action. After Deserialize, Process sets the new load,
 * rebuilds the troop list from the packet and refreshes both troop-list screens.
 */
using packet;
using System.Collections.Generic;
using System.IO;
using Data;
using UILogic;

namespace Network.Handler
{
    public class SCActionTroopUpdateHandler : HandlerBase
    {
        SCActionTroopUpdate m_packet;

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCActionTroopUpdate();
            MessageHandler.Deserialize(stream, m_packet);
        }

        public override void Process()
        {
            PerformTaskData data = Common.Singleton<RolePerformTaskData>.Instance.GetPerformTaskData(m_packet.Index);
            data.Load = m_packet.Load;
            List<TroopData> lstTroops = data.GetTroopDataList();
            // Clearing first keeps old and new troops from stacking in the list. An empty packet
            // list leaves the action with no troops.
            lstTroops.Clear();
            foreach (packet.PBTroopInfo troop in m_packet.Troops)
            {
                TroopData troopData = new TroopData();
                troopData.Pos = troop.Pos;
                troopData.ID = troop.ID;
                troopData.Count = troop.Count;
                lstTroops.Add(troopData);
            }
            
            Common.Singleton<UIManager>.Instance.EmbattleUI.ModifyPerformTaskItem(data);
            Common.Singleton<UIManager>.Instance.MainUI.TroopProgressUI.ModifyPerformTaskItem(data);
        }
    }
}
