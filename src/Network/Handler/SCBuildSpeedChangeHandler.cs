/*
 * Copies the server-sent build speed straight into the shared RoleBaseData singleton, overwriting
 * the previous value; nothing else is refreshed here.
 */
using UnityEngine;
using System.IO;
using packet;
using Common;
using Config;
using Data;
using UILogic;
 
namespace Network.Handler
{
    public class SCBuildSpeedChangeHandler : HandlerBase
    {
        private SCBuildSpeedChange m_packet;
 
        public override void Deserialize(MemoryStream stream)
        {
                m_packet = new SCBuildSpeedChange();
                MessageHandler.Deserialize(stream, m_packet);
        }
 
        public override void Process()
        {
            Singleton<RoleBaseData>.Instance.BuildSpeed = m_packet.Speed;
        }
    }
}
