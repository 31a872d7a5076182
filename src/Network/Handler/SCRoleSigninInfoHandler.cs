using System.IO;
using Common;
using Data;
using UILogic;

namespace Network.Handler
{
    /// <summary>
    /// Login snapshot of the daily sign-in: days signed in this cycle and whether today is still open.
    /// </summary>
    public class SCRoleSigninInfoHandler : HandlerBase
    {
        private packet.SCRoleSigninInfo m_packet;

        public SCRoleSigninInfoHandler()
        {
        }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new packet.SCRoleSigninInfo();
            MessageHandler.Deserialize<packet.SCRoleSigninInfo>(stream, m_packet);
        }

        public override void Process()
        {
            Singleton<UIManager>.Instance.SignInUI.FillData((int)m_packet.Days, m_packet.CanSigin);
        }
    }
}
