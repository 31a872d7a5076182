/*
 * Removes a defense record when the server ends it. The UTF-8 key from the packet is decoded once
 * and used to delete both the stored StationTroopsData and the matching popup item.
 */
using System.IO;
using Data;

using packet;
using Common;
using UILogic;

namespace Network.Handler
{
    public class SCBeDefenseEndHandler : HandlerBase
    {
        private SCBeDefenseEnd m_packet = null;

        public SCBeDefenseEndHandler()
            : base()
        { }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCBeDefenseEnd();

            MessageHandler.Deserialize<SCBeDefenseEnd>(stream, m_packet);
        }

        public override void Process()
        {
            string key = ConvertEx.UTF8ToStr(m_packet.Key);
            Singleton<RoleStationTroopsData>.Instance.DeleteData(key);
            Singleton<PopupManager>.Instance.StationTroopsPopup.DeleteItem(key);
        }
    }
}
