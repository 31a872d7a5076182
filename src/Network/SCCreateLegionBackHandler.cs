/*
 * Handles the reply to a create-legion request. On success it clears the stored guild application
 * data, then tells the create-guild UI. Any other code becomes an error tip keyed by the message
 * ID. Deserialize must run before Process, which reads m_packet.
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
        public class SCCreateLegionBackHandler : HandlerBase
        {
            private packet.SCCreateLegionBack m_packet = null;

            public SCCreateLegionBackHandler()
            {
            }

            public override void Deserialize(MemoryStream stream)
            {
                m_packet = new packet.SCCreateLegionBack();
                MessageHandler.Deserialize(stream, m_packet);
            }

            public override void Process()
            {
                if (m_packet.Code == packet.SCCreateLegionBack.ErrorCode.Success)
                {   // 创建兵团成功
                    Singleton<RoleApplyGuildData>.Instance.ClearApplyData();
                    Singleton<UIManager>.Instance.CreateGuildUI.CreateGuildSuccess();
                }
                else
                {   // 其它消息提示
                    FlyTips.ShowErrorCode(MsgID.SCCreateLegionBack, (uint)m_packet.Code);
                }
            }
        }
    }
}
