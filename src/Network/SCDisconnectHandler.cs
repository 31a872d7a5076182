/*
 * Handles a server disconnect notice. It hides the wait popup and shows the errorDisconnectTips
 * text from the single config as a warning tip. None of the packet's fields are read, and this
 * handler starts no reconnect or scene change.
 */
using System.IO;
using Common;
using Data;
using Scene;
using DataTable;
using UILogic;

namespace Network
{
    namespace Handler
    {
        public class SCDisconnectHandler : HandlerBase
        {
            private packet.SCDisconnect m_packet = null;

            public SCDisconnectHandler()
            {
            }

            public override void Deserialize(MemoryStream stream)
            {
                m_packet = new packet.SCDisconnect();
                MessageHandler.Deserialize(stream, m_packet);
            }

            public override void Process()
            {
                Singleton<PopupManager>.Instance.HidePopup(PopupType.Wait);
                string content = Singleton<Config.ConfigManager>.Instance.SingleConfig.GetInfo().errorDisconnectTips;
                FlyTips.ShowWarming(content);
            }
        }
    }
}
