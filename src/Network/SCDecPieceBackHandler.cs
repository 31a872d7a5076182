/*
 * Handles the reply to a piece decompose request. Unlike the part reply, success here touches no
 * stored item data; it only passes the packet's ID to the resolve popup's success method. Other
 * codes become an error tip keyed by the message ID.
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
        public class SCDecPieceBackHandler : HandlerBase
        {
            private packet.SCDecPieceBack m_packet = null;

            public SCDecPieceBackHandler()
            {
            }

            public override void Deserialize(MemoryStream stream)
            {
                m_packet = new packet.SCDecPieceBack();
                MessageHandler.Deserialize(stream, m_packet);
            }

            public override void Process()
            {
                if (m_packet.Code == packet.SCDecPieceBack.ErrorCode.Success)
                {   // 分解部品成功
                    Singleton<PopupManager>.Instance.ResolveSinglePopup.ResolveSuccess(m_packet.ID);
                }
                else
                {   // 其它消息提示
                    FlyTips.ShowErrorCode(MsgID.SCDecPieceBack, (uint)m_packet.Code);
                }
            }
        }
    }
}
