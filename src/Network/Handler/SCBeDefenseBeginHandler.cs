/*
 * Turns a defense-begin push into a new StationTroopsData record. The key and info text are
 * decoded from UTF-8, the state starts as Go and the remaining time comes from the packet's Time.
 * The record is stored in RoleStationTroopsData, its key is added to the station-troops popup and
 * the main UI's function icon is refreshed. Process reads m_packet, so Deserialize must run first.
 */
using System.Collections.Generic;
using System.IO;

using packet;
using Common;
using Data;
using UILogic;

namespace Network.Handler
{
    public class SCBeDefenseBeginHandler : HandlerBase
    {
        private SCBeDefenseBegin m_packet = null;

        public SCBeDefenseBeginHandler()
            : base()
        { }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCBeDefenseBegin();

            MessageHandler.Deserialize<SCBeDefenseBegin>(stream, m_packet);
        }

        public override void Process()
        {
            StationTroopsData data = new StationTroopsData();
            data.DataKey = ConvertEx.UTF8ToStr(m_packet.Key);
            data.Info = ConvertEx.UTF8ToStr(m_packet.DefenserInfo);
            data.State = StationTroopsState.Go;
            data.SurplusTime = m_packet.Time;
            // Troops are appended to the list that GetTroopDataList returns for this record, and
            // each entry copies Pos, ID and Count from one PBTroopInfo.
            List<TroopData> troops = data.GetTroopDataList();
            foreach(packet.PBTroopInfo tmpObj in m_packet.Troops)
            {
                TroopData troopData = new TroopData();
                troopData.Pos = tmpObj.Pos;
                troopData.ID = tmpObj.ID;
                troopData.Count = tmpObj.Count;
                troops.Add(troopData);
            }
            Singleton<RoleStationTroopsData>.Instance.AddData(data);

            PopupManager pMgr = Singleton<PopupManager>.Instance;
            pMgr.StationTroopsPopup.AddItem(data.DataKey);

            Singleton<UIManager>.Instance.MainUI.FuncIconScript.SetStationTroopsInfo();
        }
    }
}
