/*
 * Adds a warning to the warning popup. After Deserialize, Process decodes the attacker's name and
 * passes it with the alarm index, map coordinates and seconds.
 */
using packet;
using System.IO;
using UILogic;

namespace Network.Handler
{
    public class SCAlarmInfoHandler : HandlerBase
    {
        SCAlarmInfo m_packet;

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCAlarmInfo();
            MessageHandler.Deserialize(stream, m_packet);
        }

        public override void Process()
        {
            uint idx = m_packet.AlarmIdx;
            string name = Common.ConvertEx.UTF8ToStr(m_packet.AtkerName);
            uint x = m_packet.X;
            uint y = m_packet.Y;
            long seconds = m_packet.Seconds;
            Common.Singleton<PopupManager>.Instance.WarningPopup.AddWarning(true, idx, name, x, y, seconds);
        }
    }
}
