/*
 * Applies a rise in prestige level. The role's stored level is set from the packet, the role info
 * UI refreshes its prestige information, and the promotion sound plays.
 */
using System.IO;
using Common;
using Data;
using packet;
using UILogic;

namespace Network.Handler
{
    public class SCPrestigeUpHandler : HandlerBase
    {
        private SCPrestigeUp m_packet;

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCPrestigeUp();
            MessageHandler.Deserialize(stream, m_packet);
        }

        public override void Process()
        {
            // The level is stored before the UI refresh runs.
            Singleton<RoleBaseData>.Instance.PrestigeLvl = m_packet.PrestigeLvl;

            Singleton<UIManager>.Instance.RoleInfoUI.SetPrestigeInfo();
            Singleton<SoundManager>.Instance.PlayPromote();
        }
    }
}
