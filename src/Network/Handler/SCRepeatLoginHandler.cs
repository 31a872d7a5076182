/*
 * Reacts to a repeat-login notice. It closes the wait popup and shows the repeatLogin text from
 * the single config as a warning.
 */
using System.IO;
using UnityEngine;
using Common;
using UILogic;
using Config;

namespace Network.Handler
{
    public class SCRepeatLoginHandler : HandlerBase 
    {
        private packet.SCRepeatLogin m_packet;
        
        public SCRepeatLoginHandler ()
        {}

        public override void Deserialize (MemoryStream stream) 
        {
            m_packet = new packet.SCRepeatLogin ();
            MessageHandler.Deserialize<packet.SCRepeatLogin> (stream, m_packet);
        }

        public override void Process () 
        {
            // The wait popup is hidden before the warning so the warning is not left under it.
            Singleton<PopupManager>.Instance.HidePopup(PopupType.Wait);
            string msg = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo().repeatLogin;
            FlyTips.ShowWarming(msg);
        }
    }
}
