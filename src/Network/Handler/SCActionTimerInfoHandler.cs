/*
 * Loads the list of running troop actions. After Deserialize, Process builds a PerformTaskData
 * with its troops for each queue entry and adds it to RolePerformTaskData. Both troop-list screens
 * are asked to refill from that store only after the loop.
 */
using packet;
using System.Collections.Generic;
using System.IO;
using Data;
using Logic;
using UILogic;

namespace Network.Handler
{
    public class SCActionTimerInfoHandler : HandlerBase
    {
        SCActionTimerInfo m_packet;

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCActionTimerInfo();
            MessageHandler.Deserialize(stream, m_packet);
        }

        public override void Process()
        {
            foreach (var param in m_packet.BattleQueue)
            {
                PerformTaskData data = new PerformTaskData();
                data.Index = param.Index;
                data.State = (TroopState)param.State;
                // Info arrives as UTF-8 bytes and is decoded over its whole length.
                data.Info = Common.ConvertEx.UTF8ToStr(param.Info, 0, param.Info.Length);
                data.AllTime = param.AllTime;
                data.SurplusTime = param.SurplusTime;
                data.Load = param.Load;
                data.Res = param.Res;
                data.ResID = param.ResID;
                // Map X and Y are combined into the cell ID used by WorldMap.
                data.CellID = WorldMap.GetCellID(param.X, param.Y);
                List<TroopData> lstTroops = data.GetTroopDataList();
                foreach (var item1 in param.Troops)
                {
                    TroopData troopData = new TroopData();
                    troopData.Pos = item1.Pos;
                    troopData.ID = item1.Id;
                    troopData.Count = item1.Count;
                    lstTroops.Add(troopData);
                }

                Common.Singleton<RolePerformTaskData>.Instance.AddPerformTaskData(data);
            }
            // The screens refill once, after every entry is stored, not once per entry.
            Common.Singleton<UIManager>.Instance.EmbattleUI.FillPerformTaskData();
            Common.Singleton<UIManager>.Instance.MainUI.TroopProgressUI.FillPerfermTaskData();
        }
    }
}
