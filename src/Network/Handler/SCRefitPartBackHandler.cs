/*
 * Handles the result of refitting a part identified by UID. On success it raises the stored reform
 * level, refreshes the strengthen and tank screens and plays a sound. Any other code shows an
 * error tip.
 */
using System.IO;
using UnityEngine;
using Common;
using UILogic;
using Data;

namespace Network.Handler
{
    public class SCRefitPartBackHandler : HandlerBase 
    {
        private packet.SCRefitPartBack m_packet;
        
        public SCRefitPartBackHandler ()
        {}

        public override void Deserialize (MemoryStream stream) 
        {
            m_packet = new packet.SCRefitPartBack ();
            MessageHandler.Deserialize<packet.SCRefitPartBack> (stream, m_packet);
        }

        public override void Process () 
        {
            if((uint)m_packet.Code == 0)
            {
                // The data is updated before the UIs are called, so they read the new reform
                // level.
                Singleton<RoleItemData>.Instance.UpPartReformLvl(m_packet.UID);
                Singleton<UIManager>.Instance.PartStrengthenUI.ReformSuccess(m_packet.UID);
                Singleton<UIManager>.Instance.TankInfoUI.RefreshTankPartInfo(m_packet.UID);
                Singleton<SoundManager>.Instance.PlayPromote();
            }
            else
            {
                // The failure path changes no data.
                FlyTips.ShowErrorCode(MsgID.SCRefitPartBack, (uint)m_packet.Code);
            }
        }
    }
}
