/*
 * Handles the reply to a supply-line refresh. On code 0 it counts the refresh, marks every supply
 * as attackable again and notifies PartUI. Any other code shows an error tip keyed by this message
 * ID.
 */
using System.IO;
using UnityEngine;
using Common;
using UILogic;
using Config;
using Data;

namespace Network.Handler
{
    public class SCRefSupplyLineBackHandler : HandlerBase 
    {
        private packet.SCRefSupplyLineBack m_packet;
        
        public SCRefSupplyLineBackHandler ()
        {}

        public override void Deserialize (MemoryStream stream) 
        {
            m_packet = new packet.SCRefSupplyLineBack ();
            MessageHandler.Deserialize<packet.SCRefSupplyLineBack> (stream, m_packet);
        }

        public override void Process () 
        {
            if((int)m_packet.Code == 0)
            {
                // The count goes up only on success, so failed refreshes are not counted.
                Singleton<RoleSupplyData>.Instance.AlreadyRefreshCount++;
                Singleton<RoleSupplyData>.Instance.ResetAllSupplyCanAttack();
                Singleton<UIManager>.Instance.PartUI.ResetSupplyCountSuccess();
            }
            else
            {
                // The code is cast to int and then to uint for the error lookup.
                FlyTips.ShowErrorCode(MsgID.SCRefSupplyLineBack, (uint)(int)m_packet.Code);
            }
        }
    }
}
