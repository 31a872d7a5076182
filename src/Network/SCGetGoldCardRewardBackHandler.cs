/*
 * Handles the reply to a gold card reward claim. On success the packet's Idx is passed to the
 * recharge UI's award method. Any other code is shown as an error tip keyed by the message ID.
 * Deserialize must fill m_packet before Process.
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
        public class SCGetGoldCardRewardBackHandler : HandlerBase
        {
            private packet.SCGetGoldCardRewardBack m_packet = null;

            public SCGetGoldCardRewardBackHandler()
            {
            }

            public override void Deserialize(MemoryStream stream)
            {
                m_packet = new packet.SCGetGoldCardRewardBack();
                MessageHandler.Deserialize(stream, m_packet);
            }

            public override void Process()
            {
                if (m_packet.Code == packet.SCGetGoldCardRewardBack.ErrorCode.Success)
                {   // 成功
                    Singleton<UIManager>.Instance.RechargeUI.AwardSuccess(m_packet.Idx);
                }
                else
                {   // 其它消息提示
                    FlyTips.ShowErrorCode(MsgID.SCGetGoldCardRewardBack, (uint)m_packet.Code);
                }
            }
        }
    }
}
