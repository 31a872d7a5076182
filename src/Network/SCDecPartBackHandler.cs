/*
 * Handles the reply to a part decompose request. On success the part with the packet's UID is
 * removed from RoleItemData, and then the single-item resolve popup is told of success with the
 * same UID. Otherwise the code becomes an error tip. Process reads m_packet, so Deserialize must
 * run first.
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
        public class SCDecPartBackHandler : HandlerBase
        {
            private packet.SCDecPartBack m_packet = null;

            public SCDecPartBackHandler()
            {
            }

            public override void Deserialize(MemoryStream stream)
            {
                m_packet = new packet.SCDecPartBack();
                MessageHandler.Deserialize(stream, m_packet);
            }

            public override void Process()
            {
                if (m_packet.Code == packet.SCDecPartBack.ErrorCode.Success)
                {   // 分解部件成功
                    Singleton<RoleItemData>.Instance.RemovePartData(m_packet.UID);
                    Singleton<PopupManager>.Instance.ResolveSinglePopup.ResolveSuccess(m_packet.UID);
                }
                else
                {   // 其它消息提示
                    FlyTips.ShowErrorCode(MsgID.SCDecPartBack, (uint)m_packet.Code);
                }
            }
        }
    }
}
