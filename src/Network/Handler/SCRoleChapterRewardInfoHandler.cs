/*
 * Replaces the chapter reward table in RoleCheckpointData with the packet's entries. Deserialize
 * fills m_packet, and Process then reads it.
 */
using System.IO;
using System.Collections.Generic;
using Common;
using Data;
using UILogic;

namespace Network.Handler
{
    /// <summary>
    /// Login snapshot of the claimed chapter chest rewards, one bit mask per chapter.
    /// </summary>
    public class SCRoleChapterRewardInfoHandler : HandlerBase
    {
        private packet.SCRoleChapterRewardInfo m_packet;

        public SCRoleChapterRewardInfoHandler()
        {
        }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new packet.SCRoleChapterRewardInfo();
            MessageHandler.Deserialize<packet.SCRoleChapterRewardInfo>(stream, m_packet);
        }

        public override void Process()
        {
            Dictionary<uint, uint> rewardDic = Singleton<RoleCheckpointData>.Instance.GetChapterRewardDic();
            // Clearing first means a chapter missing from the packet loses its old mask instead of
            // keeping a stale one.
            rewardDic.Clear();
            foreach (packet.SCRoleChapterRewardInfo.ChapterReward info in m_packet.Rewards)
            {
                // The mask is stored unchanged, and a repeated chapter id keeps the last value.
                rewardDic[info.ChapterID] = info.State;
            }
        }
    }
}
