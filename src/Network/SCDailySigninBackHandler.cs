/*
 * Handles the reply to a daily sign-in request. On success the packet's Days count, a uint, is
 * cast to int and passed to the sign-in UI's success method. Any other code is shown as an error
 * tip keyed by the message ID. Deserialize must fill m_packet before Process runs.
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
        public class SCDailySigninBackHandler : HandlerBase
        {
            private packet.SCDailySigninBack m_packet = null;

            public SCDailySigninBackHandler()
            {
            }

            public override void Deserialize(MemoryStream stream)
            {
                m_packet = new packet.SCDailySigninBack();
                MessageHandler.Deserialize(stream, m_packet);
            }

            public override void Process()
            {
                if (m_packet.Code == packet.SCDailySigninBack.ErrorCode.Success)
                {   // 登录领取补给成功
                    Singleton<UIManager>.Instance.SignInUI.SignInSuccesss((int)m_packet.Days);
                }
                else
                {   // 其它消息提示
                    FlyTips.ShowErrorCode(MsgID.SCDailySigninBack, (uint)m_packet.Code);
                }
            }
        }
    }
}
