/*
 * Unlocks a new checkpoint: finds its group through GetPointsID, appends an unlocked
 * CheckpointData with Assess 0 to that group's list, then calls IsOpenPoints for the group. An
 * unknown group only logs an error.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using packet;
using Common;
using Config;
using Data;
using UILogic;
 
namespace Network.Handler
{
    public class SCCheckpointNewHandler : HandlerBase
    {
        private SCCheckpointNew m_packet;
 
        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCCheckpointNew();
            MessageHandler.Deserialize(stream, m_packet);
        }
 
        public override void Process()
        {
            uint curId = m_packet.ID;
            RoleCheckpointData roleData = Singleton<RoleCheckpointData>.Instance;
            Dictionary<uint, List<CheckpointData>> dataDic = roleData.GetCheckpointDataDic();
            uint pointsId = roleData.GetPointsID(curId);
            List<CheckpointData> itemDatas;
            // TryGetValue returns the dictionary's own list, so the Add shows up in
            // RoleCheckpointData directly; duplicate IDs are not checked.
            if (dataDic.TryGetValue(pointsId, out itemDatas))
            {
                CheckpointData data = new CheckpointData();
                data.ID = curId;
                data.Assess = 0;
                data.IsLock = false;
                itemDatas.Add(data);
                roleData.IsOpenPoints(pointsId);
            }
            else
            {
                Output.Error(string.Format("SCCheckpointNewHandler.Process(), pointsID={0} is error", pointsId));
            }
        }
    }
}
