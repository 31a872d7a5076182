/*
 * Copies the five resource amounts into RoleResData.ResData. It then raises the
 * owned-resources-changed event and does not call screens directly.
 */
using System.IO;
using UnityEngine;
using UILogic;
using Common;
using Data;

namespace Network.Handler
{
    public class SCResourceChangeHandler : HandlerBase 
    {
        private packet.SCResourceChange m_packet;
        
        public SCResourceChangeHandler ()
        {}

        public override void Deserialize (MemoryStream stream) 
        {
            m_packet = new packet.SCResourceChange ();
            MessageHandler.Deserialize<packet.SCResourceChange> (stream, m_packet);
        }

        public override void Process () 
        {
            // All five amounts are overwritten.
            ResourceData resData = Singleton<RoleResData>.Instance.ResData;
            resData.Iron = m_packet.Iron;
            resData.Nickel = m_packet.Nickel;
            resData.HeavyOil = m_packet.HeavyOil;
            resData.DU = m_packet.DU;
            resData.Amethyst = m_packet.Amethyst;
            // The event is raised after every field is written, so listeners see the full set.
            Singleton<EventManager>.Instance.DispatchOwnResChanged();
        }

        
    }
}
