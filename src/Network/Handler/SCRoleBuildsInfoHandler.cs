/*
 * Rebuilds RoleBuildsData from the login building packet: the old data is cleared, then one
 * BuildData per packet entry is written, keyed by its cell index. Deserialize has to run first,
 * because Process reads m_packet.
 */
using System.IO;
using System.Collections.Generic;
using Common;
using Data;
using UILogic;

namespace Network.Handler
{
    /// <summary>
    /// Login snapshot of the base buildings, keyed by building cell index.
    /// </summary>
    public class SCRoleBuildsInfoHandler : HandlerBase
    {
        private packet.SCRoleBuildsInfo m_packet;

        public SCRoleBuildsInfoHandler()
        {
        }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new packet.SCRoleBuildsInfo();
            MessageHandler.Deserialize<packet.SCRoleBuildsInfo>(stream, m_packet);
        }

        public override void Process()
        {
            RoleBuildsData roleBuilds = Singleton<RoleBuildsData>.Instance;
            roleBuilds.ClearBuildData();
            Dictionary<uint, BuildData> dic = roleBuilds.GetBuildDataDic();
            foreach (packet.SCRoleBuildsInfo.Build info in m_packet.Builds)
            {
                BuildData buildData = new BuildData();
                buildData.CellID = info.Index;
                buildData.Id = info.BuildID;
                // The packet number is cast to BuildState as it stands, with no range check.
                buildData.State = (BuildState)info.State;
                buildData.AllTime = info.AllTime;
                buildData.SurplusTime = info.SurplusTime;
                // Writing through the indexer means a repeated cell index keeps the last entry
                // instead of throwing, as Add would.
                dic[info.Index] = buildData;
            }
        }
    }
}
