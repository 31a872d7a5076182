/*
 * Deserializes a buff-time-change packet and passes the effect ID and new seconds value to
 * RoleBuffData.BuffChanged, which does the update; no UI is touched here.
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
    public class SCBuffTimeChangeHandler : HandlerBase
    {
        private SCBuffTimeChange m_packet;
 
        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCBuffTimeChange();
            MessageHandler.Deserialize(stream, m_packet);
        }
 
        public override void Process()
        {
            Singleton<RoleBuffData>.Instance.BuffChanged(m_packet.EffectID, m_packet.Sec);
        }
    }
}
