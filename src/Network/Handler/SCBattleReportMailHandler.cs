/*
 * Handles a pushed battle-report mail. Process adds one to both the unread and total report
 * counts, stores the report through RoleMailData.AddBattleReport and hands the returned entry's
 * Base to the mail UI. Deserialize must run first so that m_packet is filled.
 */
using System.IO;

using packet;
using Common;
using Data;
using UILogic;

namespace Network.Handler
{
    public class SCBattleReportMailHandler : HandlerBase
    {
        private SCBattleReportMail m_packet = null;

        public SCBattleReportMailHandler()
            :base()
        { }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCBattleReportMail();

            MessageHandler.Deserialize<SCBattleReportMail>(stream, m_packet);
        }

        public override void Process()
        {
            Singleton<RoleMailData>.Instance.ReportNotReadCount += 1;
            Singleton<RoleMailData>.Instance.ReportAllCount += 1;
            var reportData = Singleton<RoleMailData>.Instance.AddBattleReport(m_packet);
            Singleton<UIManager>.Instance.MailUI.AddNewReportData(reportData.Base);
        }
    }
}
