/*
 * Handles the reply to repairing troops. On success it passes the tank ID and repaired count to
 * the embattle screen, and on failure it shows an error tip.
 */
using System.IO;
using UnityEngine;
using Common;
using UILogic;
using Data;
using Config;

namespace Network.Handler
{
    public class SCRepairTroopsBackHandler : HandlerBase 
    {
        private packet.SCRepairTroopsBack m_packet;
        
        public SCRepairTroopsBackHandler ()
        {}

        public override void Deserialize (MemoryStream stream) 
        {
            m_packet = new packet.SCRepairTroopsBack ();
            MessageHandler.Deserialize<packet.SCRepairTroopsBack> (stream, m_packet);
        }

        public override void Process () 
        {
            if((int)m_packet.Code == 0)
            {
                uint tankID = m_packet.TankID;
                uint count = m_packet.Count;
                // The handler changes no data itself; the embattle screen receives the values.
                Singleton<UIManager>.Instance.EmbattleUI.RepairSingleBack(tankID, count);
            }
            else
            {
                FlyTips.ShowErrorCode(MsgID.SCRepairTroopsBack, (uint)m_packet.Code);
            }
        }
    }
}
