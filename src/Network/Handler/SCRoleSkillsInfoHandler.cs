/*
 * Rebuilds the commander skill list from the login snapshot. Process clears RoleSkillsData, adds
 * one SkillData per skill in the packet with its ID and level, and then has the role info screen
 * fill its skill view.
 */
using System.IO;
using Common;
using Data;
using UILogic;

namespace Network.Handler
{
    /// <summary>
    /// Login snapshot of the commander skills and their levels.
    /// </summary>
    public class SCRoleSkillsInfoHandler : HandlerBase
    {
        private packet.SCRoleSkillsInfo m_packet;

        public SCRoleSkillsInfoHandler()
        {
        }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new packet.SCRoleSkillsInfo();
            MessageHandler.Deserialize<packet.SCRoleSkillsInfo>(stream, m_packet);
        }

        public override void Process()
        {
            RoleSkillsData roleSkills = Singleton<RoleSkillsData>.Instance;
            roleSkills.ClearSkillsData();
            foreach (packet.SCRoleSkillsInfo.Skill info in m_packet.Skills)
            {
                SkillData data = new SkillData();
                data.ID = info.ID;
                data.Level = info.Lvl;
                // Entries are appended in packet order with no duplicate check, so a skill ID
                // listed twice gets two entries.
                roleSkills.GetSkillDataList().Add(data);
            }

            Singleton<UIManager>.Instance.RoleInfoUI.FillSkillData();
        }
    }
}
