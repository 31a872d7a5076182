/*
 * Handles the reply to account registration. Code 0 tells the register popup that registration
 * succeeded, and any other code shows an error tip keyed by this message ID.
 */
using System.IO;
using UnityEngine;
using Common;
using UILogic;

namespace Network.Handler
{
    public class SCRegisterBackHandler : HandlerBase 
    {
        private packet.SCRegisterBack m_packet;
        
        public SCRegisterBackHandler ()
        {}

        public override void Deserialize (MemoryStream stream) 
        {
            m_packet = new packet.SCRegisterBack ();
            MessageHandler.Deserialize<packet.SCRegisterBack> (stream, m_packet);
        }

        public override void Process () 
        {
            if((int)m_packet.Code == 0)
            {
                Singleton<PopupManager>.Instance.RegisterPopup.RegisterSuccess();
            }
            else
            {
                // The popup is not notified on failure.
                FlyTips.ShowErrorCode(MsgID.SCRegisterBack, (uint)m_packet.Code);
            }
        }
    }
}
