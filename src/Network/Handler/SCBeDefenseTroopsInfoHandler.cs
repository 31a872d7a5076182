/*
 * Loads many defense records from one packet. Each Param becomes a StationTroopsData with its
 * decoded key and info, the packet's state and its troops. Each record is then stored in
 * RoleStationTroopsData and given a popup item. The main UI icon is refreshed once after the loop
 * rather than once per record.
 */
using System.Collections.Generic;
using System.IO;

using packet;
using Common;
using Data;
using UILogic;

namespace Network.Handler
{
    public class SCBeDefenseTroopsInfoHandler : HandlerBase
    {
        private SCBeDefenseTroopsInfo m_packet = null;

        public SCBeDefenseTroopsInfoHandler()
            : base()
        { }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCBeDefenseTroopsInfo();

            MessageHandler.Deserialize<SCBeDefenseTroopsInfo>(stream, m_packet);
        }

        public override void Process()
        {
            foreach (SCBeDefenseTroopsInfo.Param tmpData in m_packet.Info)
            {
                StationTroopsData data = new StationTroopsData();
                data.DataKey = ConvertEx.UTF8ToStr(tmpData.Key);
                data.Info = ConvertEx.UTF8ToStr(tmpData.DefenserInfo);
                // Unlike the begin handler, which always uses Go, this takes the state from the
                // packet as a raw value cast to StationTroopsState, and the remaining time starts
                // at 0.
                data.State = (StationTroopsState)tmpData.State;
                data.SurplusTime = 0;
                List<TroopData> troops = data.GetTroopDataList();
                foreach(packet.PBTroopInfo tmpObj in tmpData.Troops)
                {
                    TroopData troopData = new TroopData();
                    troopData.Pos = tmpObj.Pos;
                    troopData.ID = tmpObj.ID;
                    troopData.Count = tmpObj.Count;
                    troops.Add(troopData);
                }
                Singleton<RoleStationTroopsData>.Instance.AddData(data);
                Singleton<PopupManager>.Instance.StationTroopsPopup.AddItem(data.DataKey);
            }

            // The icon refresh is skipped when the store holds no records, for example when the
            // Info list is empty and nothing was stored before.
            if (Singleton<RoleStationTroopsData>.Instance.GetCount() > 0)
            {
                Singleton<UIManager>.Instance.MainUI.FuncIconScript.SetStationTroopsInfo();
            }
        }
    }
}
