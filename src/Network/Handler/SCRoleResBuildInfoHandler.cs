/*
 * Rebuilds the resource plot data from the server's login snapshot. Process clears
 * RoleResBuildData, zeroes the per-type building counts and sets the two plot counts from the
 * packet. It then turns each listed building into a BuildData and hands it to AddResBuildData.
 */
using System.IO;
using Common;
using Data;
using UILogic;

namespace Network.Handler
{
    /// <summary>
    /// Login snapshot of the resource plots: plot counts and the resource buildings on them.
    /// </summary>
    public class SCRoleResBuildInfoHandler : HandlerBase
    {
        private packet.SCRoleResBuildInfo m_packet;

        public SCRoleResBuildInfoHandler()
        {
        }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new packet.SCRoleResBuildInfo();
            MessageHandler.Deserialize<packet.SCRoleResBuildInfo>(stream, m_packet);
        }

        public override void Process()
        {
            RoleResBuildData roleResBuild = Singleton<RoleResBuildData>.Instance;
            roleResBuild.ClearResBuildData();
            // AddResBuildData counts the buildings by type again, so the counts start from zero.
            roleResBuild.IronBuildCount = 0;
            roleResBuild.NickelBuildCount = 0;
            roleResBuild.HeavyOilBuildCount = 0;
            roleResBuild.DUBuildCount = 0;
            // The plot counts are taken as the packet gives them and are not recounted from the
            // building list.
            roleResBuild.ComBuildCount = m_packet.BaseCount;
            roleResBuild.SpeBuildCount = m_packet.TiCount;
            foreach (packet.SCRoleResBuildInfo.ResBuild info in m_packet.Builds)
            {
                BuildData buildData = new BuildData();
                buildData.Id = info.BuildID;
                buildData.ResIndex = info.Index;
                buildData.ResCellID = info.Pos;
                // The wire state is cast straight to BuildState, so the server's numbers must
                // match the enum's values.
                buildData.State = (BuildState)info.State;
                buildData.AllTime = info.AllTime;
                buildData.SurplusTime = info.SurplusTime;
                roleResBuild.AddResBuildData(buildData);
            }
        }
    }
}
