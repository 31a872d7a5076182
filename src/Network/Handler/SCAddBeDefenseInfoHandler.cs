/*
 * Adds one troop group stationed in defense. After Deserialize, Process builds a StationTroopsData
 * from the decoded key, info, state and troops, and stores it in RoleStationTroopsData. It then
 * adds the key to the station-troops popup and refills the detail screen for that key.
 */
using packet;
using System.Collections.Generic;
using System.IO;
using Common;
using UILogic;
using Data;

namespace Network.Handler
{
    public class SCAddBeDefenseInfoHandler : HandlerBase
    {
        SCAddBeDefenseInfo m_packet;

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCAddBeDefenseInfo();
            MessageHandler.Deserialize(stream, m_packet);
        }

        public override void Process()
        {
            StationTroopsData data = new StationTroopsData();
            data.DataKey = ConvertEx.UTF8ToStr(m_packet.Key);
            data.Info = ConvertEx.UTF8ToStr(m_packet.Info);
            data.State = (StationTroopsState)m_packet.State;
            // A newly added record starts with no remaining time.
            data.SurplusTime = 0;
            
            List<TroopData> lstTroops = data.GetTroopDataList();
            foreach (var param in m_packet.Troops)
            {
                TroopData troopData = new TroopData();
                troopData.Pos = param.Pos;
                troopData.ID = param.ID;
                troopData.Count = param.Count;
                lstTroops.Add(troopData);
            }

            // The record is stored before the popup and the detail screen are given its key; they
            // receive only the key.
            Common.Singleton<RoleStationTroopsData>.Instance.AddData(data);
            Common.Singleton<PopupManager>.Instance.StationTroopsPopup.AddItem(data.DataKey);
            Common.Singleton<UIManager>.Instance.StationTroopsDetaileUI.FillData(data.DataKey);
        }
    }
}
