/*
 * Shows the war-center building notice for a champion broadcast, passing the champion name decoded
 * from UTF-8 to NoticeTipsManager; nothing is stored.
 */
using System.IO;

using packet;
using Common;
using UILogic;

namespace Network.Handler
{
    public class SCBroChampionHandler : HandlerBase
    {
        private SCBroChampion m_packet = null;
        public SCBroChampionHandler() : base() { }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCBroChampion();
            MessageHandler.Deserialize<SCBroChampion>(stream, m_packet);
        }

        public override void Process()
        {
            // NoticeTipsManager is reached through SingleInstance.GetInstance rather than the
            // Singleton<T> used elsewhere.
            SingleInstance<NoticeTipsManager>.GetInstance().ShowWarCenterBuildingUI(ConvertEx.UTF8ToStr(m_packet.Name));
        }
    }
}
