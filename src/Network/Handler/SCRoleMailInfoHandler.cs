using System.IO;
using Common;
using Data;
using UILogic;

namespace Network.Handler
{
    /// <summary>
    /// Login snapshot of the mail counters; the mails themselves are asked for from the mail
    /// screen's "more" row.
    /// </summary>
    public class SCRoleMailInfoHandler : HandlerBase
    {
        private packet.SCRoleMailInfo m_packet;

        public SCRoleMailInfoHandler()
        {
        }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new packet.SCRoleMailInfo();
            MessageHandler.Deserialize<packet.SCRoleMailInfo>(stream, m_packet);
        }

        public override void Process()
        {
            RoleMailData roleMail = Singleton<RoleMailData>.Instance;
            roleMail.MailAptAllCount = m_packet.MailAptAllCount;
            roleMail.MailAptNotReadCount = m_packet.MailAptNotReadCount;
            roleMail.ReportAllCount = m_packet.ReportAllCount;
            roleMail.ReportNotReadCount = m_packet.ReportNotReadCount;
            roleMail.MailSendAllCount = m_packet.MailSendAllCount;

            // FillData appends a row for every loaded mail and the "more" row that asks for the
            // rest; after a reconnect the screen keeps the rows it already has.
            if (!Singleton<ReconnectServer>.Instance.ReconnectState)
            {
                Singleton<UIManager>.Instance.MailUI.FillData();
            }
        }
    }
}
