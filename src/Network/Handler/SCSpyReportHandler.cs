/*
 * Stores and shows a spy report pushed by the server. Process raises the report count and adds the
 * report to the mail data marked as read. It records the report in the spy report data and adds it
 * to the mail UI. Finally it shows the report through either the embattle screen or the report
 * viewer.
 */
using System.IO;
using Network;
using packet;
using Common;
using Logic;
using UILogic;
using Config;

namespace Network.Handler
{
    public class SCSpyReportHandler : HandlerBase
    {
        private SCSpyReport m_packet;

        public SCSpyReportHandler()
            : base()
        { }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCSpyReport();
            MessageHandler.Deserialize<SCSpyReport>(stream, m_packet);
        }

        public override void Process()
        {
            Singleton<Data.RoleMailData>.Instance.ReportAllCount += 1;
            
            Data.PBReport pbReport = Singleton<Data.RoleMailData>.Instance.AddSpyReport(m_packet);
            pbReport.Base.Readed = true;

            Singleton<Data.RoleSpyReportData>.Instance.AddSpyReportData(m_packet);

            Singleton<UIManager>.Instance.MailUI.AddNewReportData(pbReport.Base);

			// If the new embattle screen is current, it only gets a callback. Otherwise the report
			// UI opens the report with Main as the close target.
			if (Singleton<UIManager>.Instance.CurrentUIType == UIType.NewEmbattle) {
                Singleton<UIManager>.Instance.NewEmbattleUI.SpyReportBack();
			}
			else {
				Singleton<UIManager>.Instance.SpyReportUI.ShowReport(pbReport, ECloseSpyGotoUI.Main);
			}
        }
    }
}
