/*
 * Handles the login reply. A Code of ErrorCode.None stores the session and, unless a reconnect is
 * in progress, tells the login UI it succeeded. Code 6 ends reconnect mode and logs out through
 * the platform proxy, and any other code shows a floating error tip.
 */
using System.IO;
using Common;
using Common.Utils;
using Config;
using Data;
using UILogic;
using Network;
using packet;

namespace Network.Handler
{
    public class SCLoginBackHandler : HandlerBase
    {
        private packet.SCLoginBack m_packet;

        public SCLoginBackHandler()
        {

        }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new packet.SCLoginBack();
            MessageHandler.Deserialize<packet.SCLoginBack>(stream, m_packet);
        }

        public override void Process()
        {
            uint code = (uint)m_packet.Code;
            switch (code)
            {
                case (uint)ErrorCode.None:
                    // During a reconnect the login UI is skipped, but the session is still
                    // replaced with the one in this reply.
                    if (!(Singleton<ReconnectServer>.Instance.ReconnectState))
                    {
                        Singleton<UIManager>.Instance.LoginUI.LoginSuccess();
                    }
                    SessionData.Session = m_packet.Session;
                    break;
                // For code 6, no error tip is shown and the session is not stored.
                case 6u:
                    Singleton<ReconnectServer>.Instance.ReconnectState = false;
                    Singleton<Plugin.PlatformProxy>.Instance.Logout();
                    break;
                default:
                    FlyTips.ShowErrorCode(MsgID.SCLoginBack, code);
                    break;
            }
        }
    }
}
