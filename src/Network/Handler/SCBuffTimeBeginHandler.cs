/*
 * Deserializes a buff-start packet and registers the effect ID with its time in seconds in the
 * shared RoleBuffData singleton, which owns all buff state.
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
    public class SCBuffTimeBeginHandler : HandlerBase
    {
        private SCBuffTimeBegin m_packet;
 
        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCBuffTimeBegin();
            MessageHandler.Deserialize(stream, m_packet);
        }
 
        public override void Process()
        {
            Singleton<RoleBuffData>.Instance.AddBuffData(m_packet.EffectID, m_packet.Sec);
        }
    }
}
