/*
 * Handles the reply to submitting a quest. The wait popup is hidden before the code is checked, so
 * it closes on both success and failure. On success, the task is marked submitted and removed from
 * the role's task data if its config sets submitRemove to 1. The submittable count is then set and
 * the task UI is notified.
 */
using System.IO;
using Network;
using packet;
using Data;
using Common;
using Config;
using UILogic;

namespace Network.Handler
{
    public class SCSubmitQuestBackHandler : HandlerBase
    {
        private SCSubmitQuestBack m_packet;

        public SCSubmitQuestBackHandler()
            : base()
        { }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCSubmitQuestBack();
            MessageHandler.Deserialize<SCSubmitQuestBack>(stream, m_packet);
        }

        public override void Process()
        {
            Singleton<PopupManager>.Instance.HidePopup(PopupType.Wait);
            if (m_packet.Code == SCSubmitQuestBack.ErrorCode.Success) {
                uint taskID = m_packet.ID;

                TaskData data = Singleton<RoleTaskData>.Instance.GetTaskData(taskID);
                // The state is set before any deletion, so the object is changed even when it is
                // about to be removed.
                data.State = TaskState.Submit;

                TaskInfo info = Singleton<ConfigManager>.Instance.TaskConfig.GetInfo(taskID);
                if (info.submitRemove == 1) {
                    Singleton<RoleTaskData>.Instance.DeleteTaskData(taskID);
                }

                // This call runs after the state change and any deletion.
                Singleton<RoleTaskData>.Instance.SetCanSummitTaskCount();

                Singleton<UIManager>.Instance.TaskUI.OnSubmitTask(taskID);
            }
            else {
                UILogic.FlyTips.ShowErrorCode(MsgID.SCSubmitQuestBack, (uint)m_packet.Code);
            }
        }
    }
}
