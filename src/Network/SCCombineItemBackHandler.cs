/*
 * Handles the server's reply to an item combine request. Process runs after Deserialize fills
 * m_packet and closes the wait popup only on success. Any other code goes to FlyTips.ShowErrorCode
 * keyed by the message ID, and in that branch the wait popup is left as it is.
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
        public class SCCombineItemBackHandler : HandlerBase
        {
            private packet.SCCombineItemBack m_packet = null;

            public SCCombineItemBackHandler()
            {
            }

            public override void Deserialize(MemoryStream stream)
            {
                m_packet = new packet.SCCombineItemBack();
                MessageHandler.Deserialize(stream, m_packet);
            }

            public override void Process()
            {
                if (m_packet.Code == packet.SCCombineItemBack.ErrorCode.Success)
                {   // 拼装成功
                    Singleton<PopupManager>.Instance.HidePopup(PopupType.Wait);
                }
                else
                {   // 其它消息提示
                    FlyTips.ShowErrorCode(MsgID.SCCombineItemBack, (uint)m_packet.Code);
                }
            }
        }
    }
}
