/*
 * Copies the five resource amounts from the packet into RoleResData.VolumeData. It then refreshes
 * the owned-resource display on both the main screen and the depot screen.
 */
using System.IO;
using UILogic;
using Common;
using Data;

namespace Network.Handler
{
    public class SCResVolumeChangeHandler : HandlerBase 
    {
        private packet.SCResVolumeChange m_packet;
        
        public SCResVolumeChangeHandler ()
        {}

        public override void Deserialize (MemoryStream stream) 
        {
            m_packet = new packet.SCResVolumeChange ();
            MessageHandler.Deserialize<packet.SCResVolumeChange> (stream, m_packet);
        }

        public override void Process () 
        {
            // All five fields are replaced together, so no field keeps an older value.
            ResourceData resourceData = Singleton<RoleResData>.Instance.VolumeData;
            resourceData.Iron = m_packet.Iron;
            resourceData.Nickel = m_packet.Nickel;
            resourceData.HeavyOil = m_packet.HeavyOil;
            resourceData.DU = m_packet.DU;
            resourceData.Amethyst = m_packet.Amethyst;

            // Both screens are refreshed only after every field is written.
            Singleton<UIManager>.Instance.MainUI.OwnResChanged();
            Singleton<UIManager>.Instance.DepotStoreUI.OwnResChanged();
        }

        
    }
}
