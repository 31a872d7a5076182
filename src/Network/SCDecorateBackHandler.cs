/*
 * Handles the reply to a decorate request. On success it sets RoleBaseData.CanDecorate to false,
 * where it stays until something else sets it, then tells the decorate UI. Any other code is shown
 * as an error tip keyed by the message ID. Deserialize must fill m_packet before Process.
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
        public class SCDecorateBackHandler : HandlerBase
        {
            private packet.SCDecorateBack m_packet = null;

            public SCDecorateBackHandler()
            {
            }

            public override void Deserialize(MemoryStream stream)
            {
                m_packet = new packet.SCDecorateBack();
                MessageHandler.Deserialize(stream, m_packet);
            }

            public override void Process()
            {
                if (m_packet.Code == packet.SCDecorateBack.ErrorCode.Success)
                {   // 装饰成功
                    Singleton<RoleBaseData>.Instance.CanDecorate = false;
                    Singleton<UIManager>.Instance.DecorateUI.AddDecorateSuccess();
                }
                else
                {   // 其它消息提示
                    FlyTips.ShowErrorCode(MsgID.SCDecorateBack, (uint)m_packet.Code);
                }
            }
        }
    }
}
