/*
 * Handles the reply to a command level-up request. Process hides the wait popup for every result
 * code, then splits on the code. Failure calls the role info UI's failure handler, Success does
 * nothing more here, and every other code is shown as an error tip keyed by the message ID.
 * Deserialize must have filled m_packet first.
 */
using System.IO;
using Common;
using Data;
using Scene;
using DataTable;
using UILogic;

namespace Network
{
    namespace Handler
    {
        public class SCCommandUpBackHandler : HandlerBase
        {
            private packet.SCCommandUpBack m_packet = null;

            public SCCommandUpBackHandler()
            {
            }

            public override void Deserialize(MemoryStream stream)
            {
                m_packet = new packet.SCCommandUpBack();
                MessageHandler.Deserialize(stream, m_packet);
            }

            public override void Process()
            {
                Singleton<PopupManager>.Instance.HidePopup(PopupType.Wait);
                if (m_packet.Code == packet.SCCommandUpBack.ErrorCode.Failure)
                {   // 升级失败
                    Singleton<UIManager>.Instance.RoleInfoUI.UpCmdFailed();
                }
                else if (m_packet.Code != packet.SCCommandUpBack.ErrorCode.Success)
                {   // 其它消息提示
                    FlyTips.ShowErrorCode(MsgID.SCCommandUpBack, (uint)m_packet.Code);
                }
            }
        }
    }
}
