/*
 * Replaces the owned science list with the server's login snapshot: Process clears
 * RoleSciencesData, appends every ID from the packet to its list and then has it rebuild the
 * building environment list.
 */
using System.IO;
using Common;
using Data;
using UILogic;

namespace Network.Handler
{
    /// <summary>
    /// Login snapshot of the owned sciences (one science ID per science line).
    /// </summary>
    public class SCRoleSciencesInfoHandler : HandlerBase
    {
        private packet.SCRoleSciencesInfo m_packet;

        public SCRoleSciencesInfoHandler()
        {
        }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new packet.SCRoleSciencesInfo();
            MessageHandler.Deserialize<packet.SCRoleSciencesInfo>(stream, m_packet);
        }

        public override void Process()
        {
            RoleSciencesData roleSciences = Singleton<RoleSciencesData>.Instance;
            roleSciences.ClearSciencesData();
            roleSciences.GetScienceList().AddRange(m_packet.IDs);
            // This runs last so it works from the complete new ID list.
            roleSciences.FillBuildingEnvList();
        }
    }
}
