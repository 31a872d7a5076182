/*
 * Handles the reply to a create-role request. On success it stores the packet's Session in
 * SessionData, notifies the create-role UI and sends a CREATE_ROLE_END analytics event with an
 * empty payload. On any other code it only shows an error tip, so the session is left unchanged.
 * Process depends on Deserialize having filled m_packet.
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
        public class SCCreateRoleBackHandler : HandlerBase
        {
            private packet.SCCreateRoleBack m_packet = null;

            public SCCreateRoleBackHandler()
            {
            }

            public override void Deserialize(MemoryStream stream)
            {
                m_packet = new packet.SCCreateRoleBack();
                MessageHandler.Deserialize(stream, m_packet);
            }

            public override void Process()
            {
                if (m_packet.Code == packet.SCCreateRoleBack.ErrorCode.Success)
                {   // 创建角色成功
                    SessionData.Session = m_packet.Session;
                    Singleton<UIManager>.Instance.CreateRoleUI.CreateRoleSuccess();
                    Singleton<Upload>.Instance.EventAnalytics(EventType.CREATE_ROLE_END, string.Empty);
                }
                else
                {   // 其它消息提示
                    FlyTips.ShowErrorCode(MsgID.SCCreateRoleBack, (uint)m_packet.Code);
                }
            }
        }
    }
}
