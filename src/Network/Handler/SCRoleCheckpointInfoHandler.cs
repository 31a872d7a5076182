using System.IO;
using System.Collections.Generic;
using Common;
using Data;
using UILogic;

namespace Network.Handler
{
    /// <summary>
    /// Login snapshot of the unlocked checkpoints with their star ratings, grouped by chapter.
    /// </summary>
    public class SCRoleCheckpointInfoHandler : HandlerBase
    {
        private packet.SCRoleCheckpointInfo m_packet;

        public SCRoleCheckpointInfoHandler()
        {
        }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new packet.SCRoleCheckpointInfo();
            MessageHandler.Deserialize<packet.SCRoleCheckpointInfo>(stream, m_packet);
        }

        public override void Process()
        {
            RoleCheckpointData roleData = Singleton<RoleCheckpointData>.Instance;
            // Only the chapter lists are rebuilt; the chapter rewards come with
            // SCRoleChapterRewardInfo.
            Dictionary<uint, List<CheckpointData>> dataDic = roleData.GetCheckpointDataDic();
            dataDic.Clear();
            roleData.FillCheckpointsDic();
            foreach (packet.SCRoleCheckpointInfo.Checkpoint info in m_packet.Checkpoints)
            {
                List<CheckpointData> itemDatas;
                if (dataDic.TryGetValue(roleData.GetPointsID(info.ID), out itemDatas))
                {
                    CheckpointData data = new CheckpointData();
                    data.ID = info.ID;
                    data.Assess = info.Assess;
                    data.IsLock = false;
                    itemDatas.Add(data);
                }
                else
                {
                    Output.Error(string.Format("SCRoleCheckpointInfoHandler.Process(), checkpointID={0} is error", info.ID));
                }
            }

            // The campaign map is filled once (FillPointsInfo adds its chapter keys); after a
            // reconnect it keeps them and follows SCCheckpointNew and SCCheckpointResult.
            if (!Singleton<ReconnectServer>.Instance.ReconnectState)
            {
                Singleton<UIManager>.Instance.PointsUI.FillPointsInfo();
            }
        }
    }
}
