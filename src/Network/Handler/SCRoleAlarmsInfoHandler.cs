/*
 * Adds one warning to the warning popup for each alarm the server sends. The warning carries the
 * attacker name, coordinates and seconds, and the main screen's warning icon is refreshed once
 * afterwards.
 */
using System.IO;
using UnityEngine;
using Common;
using UILogic;

namespace Network.Handler
{
    public class SCRoleAlarmsInfoHandler : HandlerBase 
    {
        private packet.SCRoleAlarmsInfo m_packet;
        
        public SCRoleAlarmsInfoHandler ()
        {}

        public override void Deserialize (MemoryStream stream) 
        {
            m_packet = new packet.SCRoleAlarmsInfo ();
            MessageHandler.Deserialize<packet.SCRoleAlarmsInfo> (stream, m_packet);
        }

        public override void Process () 
        {
            foreach(packet.SCAlarmInfo info in m_packet.Alarms)
            {
                uint alarmIdx = info.AlarmIdx;
                // The attacker name arrives as UTF-8 bytes.
                string atkName = ConvertEx.UTF8ToStr(info.AtkerName);
                uint x = info.X;
                uint y = info.Y;
                long seconds = info.Seconds;
                // The first argument is passed as false for every alarm in this list.
                Singleton<PopupManager>.Instance.WarningPopup.AddWarning(false, alarmIdx, atkName, x, y, seconds);
            }

            // The icon is refreshed only when at least one alarm arrived.
            if(m_packet.Alarms.Count > 0)
            {
                Singleton<UIManager>.Instance.MainUI.FuncIconScript.SetWarningInfo();
            }
        }
    }
}
