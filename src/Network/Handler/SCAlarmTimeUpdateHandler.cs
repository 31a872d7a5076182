/*
 * Updates the countdown of an existing warning. After Deserialize, Process sets the item's reach
 * time, refreshes its display and has the main screen recompute the soonest warning.
 */
using packet;
using System.IO;

using UILogic;

namespace Network.Handler
{
    public class SCAlarmTimeUpdateHandler : HandlerBase
    {
        SCAlarmTimeUpdate m_packet;

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCAlarmTimeUpdate();
            MessageHandler.Deserialize(stream, m_packet);
        }

        public override void Process()
        {
            UIWarningItem item = Common.Singleton<PopupManager>.Instance.WarningPopup.GetWarningItem(m_packet.AlarmIdx);
            // An alarm index with no warning item is ignored.
            if (item != null)
            {
                item.ReachTime = m_packet.SurplusTime;
                item.UpdateReachTime();
                Common.Singleton<UIManager>.Instance.MainUI.FuncIconScript.RecalculateMinWarningTime();
            }
        }
    }
}
