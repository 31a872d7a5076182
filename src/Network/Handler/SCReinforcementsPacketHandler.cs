/*
 * Reading the packet has one effect: it sets the newbie gift popup's type to PowerSupplyGift. No
 * field of the decoded packet is read.
 */
using System.IO;
using UnityEngine;
using Common;
using UILogic;

namespace Network.Handler
{
    public class SCReinforcementsPacketHandler : HandlerBase 
    {
        private packet.SCReinforcementsPacket m_packet;
        
        public SCReinforcementsPacketHandler ()
        {}

        public override void Deserialize (MemoryStream stream) 
        {
            m_packet = new packet.SCReinforcementsPacket ();
            MessageHandler.Deserialize<packet.SCReinforcementsPacket> (stream, m_packet);
        }

        public override void Process () 
        {
            Singleton<PopupManager>.Instance.NewbieGiftPopup.GiftType = ENewbieGiftType.PowerSupplyGift;
        }
    }
}
