/*
 * Applies a list of buff timers sent by the server, adding each effect with its remaining time to
 * RoleBuffData.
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
    public class SCBuffTimerInfoHandler : HandlerBase
    {
        private SCBuffTimerInfo m_packet;
 
        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCBuffTimerInfo();
            MessageHandler.Deserialize(stream, m_packet);
        }
 
        public override void Process()
        {
            foreach (SCBuffTimerInfo.BuffParam info in m_packet.Buffs)
            {
                // SurplusTime is the remaining time; an empty Buffs list leaves the buff data
                // untouched.
                Singleton<RoleBuffData>.Instance.AddBuffData(info.EffectID, info.SurplusTime);
            }
        }
    }
}
