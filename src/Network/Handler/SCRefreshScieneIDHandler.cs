/*
 * Passes the server's science upgrade, old ID to new ID, to the science data and then to the
 * science center screen.
 */
using System.IO;
using UnityEngine;
using Common;
using UILogic;

namespace Network.Handler
{
    public class SCRefreshScieneIDHandler : HandlerBase 
    {
        private packet.SCRefreshScieneID m_packet;
        
        public SCRefreshScieneIDHandler ()
        {}

        public override void Deserialize (MemoryStream stream) 
        {
            m_packet = new packet.SCRefreshScieneID ();
            MessageHandler.Deserialize<packet.SCRefreshScieneID> (stream, m_packet);
        }

        public override void Process () 
        {
            // The data is updated before the UI is notified, so the screen can read the new state.
            Singleton<Data.RoleSciencesData>.Instance.UpScienceSuccess(m_packet.OldID, m_packet.NewID);
            Singleton<UIManager>.Instance.ScienceCenterUI.ScienceUpSuccess(m_packet.OldID, m_packet.NewID);
        }
    }
}
