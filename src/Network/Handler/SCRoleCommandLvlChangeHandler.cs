/*
 * Stores the commander level from the packet, then tells the role info screen that the upgrade
 * succeeded.
 */
using System.IO;
using Common;
using Data;
using UILogic;

namespace Network.Handler
{
    /// <summary>
    /// The commander level changed (after a command upgrade).
    /// </summary>
    public class SCRoleCommandLvlChangeHandler : HandlerBase
    {
        private packet.SCRoleCommandLvlChange m_packet;

        public SCRoleCommandLvlChangeHandler()
        {
        }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new packet.SCRoleCommandLvlChange();
            MessageHandler.Deserialize<packet.SCRoleCommandLvlChange>(stream, m_packet);
        }

        public override void Process()
        {
            // The level is written first, so anything CmdUpSuccess reads from RoleBaseData already
            // holds the new value.
            Singleton<RoleBaseData>.Instance.CommanderLvl = m_packet.Lvl;
            Singleton<UIManager>.Instance.RoleInfoUI.CmdUpSuccess();
        }
    }
}
