/*
 * Records a new return report. It raises the unread and total report counts, stores the report and
 * shows it in the mail screen.
 */
using System.IO;
using UnityEngine;
using Common;
using UILogic;
using Data;

namespace Network.Handler
{
    public class SCReturnReportHandler : HandlerBase
    {
        private packet.SCReturnReport m_packet;

        public SCReturnReportHandler()
        { }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new packet.SCReturnReport();
            MessageHandler.Deserialize<packet.SCReturnReport>(stream, m_packet);
        }

        public override void Process()
        {
            // Both counters go up by one before the report is stored.
            Singleton<RoleMailData>.Instance.ReportNotReadCount++;
            Singleton<RoleMailData>.Instance.ReportAllCount++;

            // The whole packet goes to AddReturnReport, and only the Base of the returned PBReport
            // is given to the mail UI.
            PBReport _report = Singleton<RoleMailData>.Instance.AddReturnReport(m_packet);
            Singleton<UIManager>.Instance.MailUI.AddNewReportData(_report.Base);
        }
    }
}
