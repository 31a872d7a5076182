/*
 * Handles the server's reply listing sent mails. Each PBMailSend entry is added to RoleMailData,
 * and the MailData it returns becomes a new item in the mail UI's sent list. Process reads
 * m_packet, so Deserialize must run first.
 */
using System;
using System.IO;
using Common;
using Data;
using Config;
using packet;
using UILogic;

namespace Network.Handler
{
    public class SCLastSendMailHandler : HandlerBase
    {
        private packet.SCLastSendMail m_packet;

        public SCLastSendMailHandler()
        {

        }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new packet.SCLastSendMail();
            MessageHandler.Deserialize<packet.SCLastSendMail>(stream, m_packet);
        }

        public override void Process()
        {
            foreach (packet.PBMailSend haveSendMailInfo in m_packet.MailSnd)
            {
                MailData mailData = Singleton<RoleMailData>.Instance.AddSendData(haveSendMailInfo);
                Singleton<UIManager>.Instance.MailUI.AddSendItem(mailData);
            }

            // Afterwards, the UI gets the number of entries in this batch and a completion call
            // for the mail request.
            Singleton<UIManager>.Instance.MailUI.RenameLastSendItem(m_packet.MailSnd.Count);
            Singleton<UIManager>.Instance.MailUI.AskLastMailSuccess();
        }
    }
}
