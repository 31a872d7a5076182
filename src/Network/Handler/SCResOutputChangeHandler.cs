/*
 * Copies the five resource amounts from the packet into RoleResData.OutputData. It then tells the
 * depot screen to refresh both its owned amounts and its output amounts.
 */
using System.IO;
using UILogic;
using Common;
using Data;

namespace Network.Handler
{
    public class SCResOutputChangeHandler : HandlerBase 
    {
        private packet.SCResOutputChange m_packet;
        
        public SCResOutputChangeHandler ()
        {}

        public override void Deserialize (MemoryStream stream) 
        {
            m_packet = new packet.SCResOutputChange ();
            MessageHandler.Deserialize<packet.SCResOutputChange> (stream, m_packet);
        }

        public override void Process () 
        {
            // Every resource field is overwritten, including ones the server left unchanged.
            ResourceData resourceData = Singleton<RoleResData>.Instance.OutputData;
            resourceData.Iron = m_packet.Iron;
            resourceData.Nickel = m_packet.Nickel;
            resourceData.HeavyOil = m_packet.HeavyOil;
            resourceData.DU = m_packet.DU;
            resourceData.Amethyst = m_packet.Amethyst;
            // The two refreshes run after all five fields are set.
            Singleton<UIManager>.Instance.DepotStoreUI.OwnResChanged();
            Singleton<UIManager>.Instance.DepotStoreUI.OutputResUpdate();
        }

        
    }
}
