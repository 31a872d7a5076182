/*
 * Sets the remaining time of one stored defense record, found by its decoded key, and then
 * refreshes the main UI's station-troops icon.
 */
using System.IO;
using Data;

using packet;
using Common;
using UILogic;

namespace Network.Handler
{
    public class SCBeDefenseTimeUpdateHandler : HandlerBase
    {
        private SCBeDefenseTimeUpdate m_packet = null;

        public SCBeDefenseTimeUpdateHandler()
            : base()
        { }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCBeDefenseTimeUpdate();

            MessageHandler.Deserialize<SCBeDefenseTimeUpdate>(stream, m_packet);
        }

        public override void Process()
        {
            string key = ConvertEx.UTF8ToStr(m_packet.Key);
            StationTroopsData data = Singleton<RoleStationTroopsData>.Instance.GetData(key);
            // A key with no stored record is ignored, so neither the time nor the icon changes.
            if (null != data)
            {
                data.SurplusTime = m_packet.SurplusTime;
                Singleton<UIManager>.Instance.MainUI.FuncIconScript.SetStationTroopsInfo();
            }
        }
    }
}
