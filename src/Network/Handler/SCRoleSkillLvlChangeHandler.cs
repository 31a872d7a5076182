/*
 * Applies one commander skill level-up from the server: Process sets the new level for the skill
 * ID in RoleSkillsData, then tells the role info screen which skill reached which level.
 */
using System.IO;
using Common;
using Data;
using UILogic;

namespace Network.Handler
{
    /// <summary>
    /// A commander skill reached a new level.
    /// </summary>
    public class SCRoleSkillLvlChangeHandler : HandlerBase
    {
        private packet.SCRoleSkillLvlChange m_packet;

        public SCRoleSkillLvlChangeHandler()
        {
        }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new packet.SCRoleSkillLvlChange();
            MessageHandler.Deserialize<packet.SCRoleSkillLvlChange>(stream, m_packet);
        }

        public override void Process()
        {
            Singleton<RoleSkillsData>.Instance.SetLvl(m_packet.ID, m_packet.Lvl);
            Singleton<UIManager>.Instance.RoleInfoUI.SkillUpSuccess(m_packet.ID, m_packet.Lvl);
        }
    }
}
