/*
 * Clears a warning. After Deserialize, Process removes the warning with the packet's alarm index
 * from the warning popup.
 */
using packet;
using System.IO;

using UILogic;

namespace Network.Handler
{
    public class SCAlarmEndHandler : HandlerBase
    {
        SCAlarmEnd m_packet;

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCAlarmEnd();
            MessageHandler.Deserialize(stream, m_packet);
        }

        public override void Process()
        {
            Common.Singleton<PopupManager>.Instance.WarningPopup.RemoveWarning(m_packet.AlarmIdx);
        }
    }
}
