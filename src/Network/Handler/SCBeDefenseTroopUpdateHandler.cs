/*
 * Replaces the troop list of one stored defense record with the list from the packet, finding the
 * record by its decoded UTF-8 key. No UI is refreshed here.
 */
using System.Collections.Generic;
using System.IO;
using Data;

using packet;
using Common;
using UILogic;

namespace Network.Handler
{
    public class SCBeDefenseTroopUpdateHandler : HandlerBase
    {
        private SCBeDefenseTroopUpdate m_packet = null;

        public SCBeDefenseTroopUpdateHandler()
            : base()
        { }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCBeDefenseTroopUpdate();

            MessageHandler.Deserialize<SCBeDefenseTroopUpdate>(stream, m_packet);
        }

        public override void Process()
        {
            string key = ConvertEx.UTF8ToStr(m_packet.Key);

            StationTroopsData data = Singleton<RoleStationTroopsData>.Instance.GetData(key);
            // An unknown key ends Process before any list is touched.
            if (null == data)
            {
                return;
            }
            List<TroopData> troops = data.GetTroopDataList();
            // Clearing first makes this a full replacement rather than a merge, so a packet with
            // an empty Troops list leaves the record with no troops.
            troops.Clear();
            foreach (packet.PBTroopInfo tmpObj in m_packet.Troops)
            {
                TroopData troopData = new TroopData();
                troopData.Pos = tmpObj.Pos;
                troopData.ID = tmpObj.ID;
                troopData.Count = tmpObj.Count;
                troops.Add(troopData);
            }
        }
    }
}
