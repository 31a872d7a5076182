/*
 * Turns a list of defense-timer entries from the server into StationTroopsData records. Each
 * entry's key and defender info are decoded from UTF-8, its state is set to Go, its remaining time
 * is copied, and its troops are copied into the record's troop list. Each record is stored in
 * RoleStationTroopsData, then shown in the station-troops popup and the main UI's function icon.
 */
using System.IO;
using Network;
using Common;
using Common.Utils;
using Data;
using Scene;
using UILogic;
using Logic;
using packet;
using System.Collections.Generic;

namespace Network.Handler
{
    public class SCLegionDefTimersInfoHandler : HandlerBase
    {
        private packet.SCLegionDefTimersInfo m_packet;

        public SCLegionDefTimersInfoHandler()
        {

        }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new packet.SCLegionDefTimersInfo();
            MessageHandler.Deserialize<packet.SCLegionDefTimersInfo>(stream, m_packet);
        }

        public override void Process()
        {
            foreach (packet.SCBeDefenseBegin info in m_packet.Info)
            {
                StationTroopsData stationTroopsData = new StationTroopsData();
                stationTroopsData.DataKey = ConvertEx.UTF8ToStr(info.Key);
                stationTroopsData.Info = ConvertEx.UTF8ToStr(info.DefenserInfo);
                stationTroopsData.State = StationTroopsState.Go;
                stationTroopsData.SurplusTime = info.Time;
                // Troops are added to the list returned by GetTroopDataList; no list is assigned
                // back to the record.
                List<TroopData> troopDatas = stationTroopsData.GetTroopDataList();
                foreach (packet.PBTroopInfo troop in info.Troops)
                {
                    TroopData data = new TroopData();
                    data.Pos = troop.Pos;
                    data.ID = troop.ID;
                    data.Count = troop.Count;
                    troopDatas.Add(data);
                }

                // Storage and both UI updates happen once per entry, so an empty Info list changes
                // nothing.
                Singleton<RoleStationTroopsData>.Instance.AddData(stationTroopsData);
                Singleton<PopupManager>.Instance.StationTroopsPopup.AddItem(stationTroopsData.DataKey);
                Singleton<UIManager>.Instance.MainUI.FuncIconScript.SetStationTroopsInfo();
            }
        }
    }
}
