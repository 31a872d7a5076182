/*
 * Handles the server's reply carrying a batch of report mails. Deserialize reads the message into
 * a fresh packet, and Process files each report into the shared RoleMailData singleton, then hands
 * the stored report's base record to the mail UI. Process reads m_packet, so Deserialize must run
 * first. After the loop, the UI is told how many reports arrived and that the mail request has
 * finished.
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
    public class SCLastReportMailHandler : HandlerBase
    {
        private packet.SCLastReportMail m_packet;

        public SCLastReportMailHandler()
        {

        }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new packet.SCLastReportMail();
            MessageHandler.Deserialize<packet.SCLastReportMail>(stream, m_packet);
        }

        public override void Process()
        {
            RoleMailData roleMailData = Singleton<RoleMailData>.Instance;
            // For each report, only the first non-null field is stored, checked in the order
            // Battle, Spy, Return, Other.
            foreach (packet.PBReport pbReport in m_packet.Reports)
            {
                Data.PBReport coreReport = null;
                if (pbReport.Battle != null)
                {
                    coreReport = roleMailData.AddBattleReport(pbReport.Battle);
                }
                else if (pbReport.Spy != null)
                {
                    coreReport = roleMailData.AddSpyReport(pbReport.Spy);
                }
                else if (pbReport.Return != null)
                {
                    coreReport = roleMailData.AddReturnReport(pbReport.Return);
                }
                else if (pbReport.Other != null)
                {
                    coreReport = roleMailData.AddOtherReport(pbReport.Other);
                }
                else
                {
                    // A report with none of the four fields set is logged and skipped, so it
                    // reaches neither the data store nor the UI.
                    Output.Error("SCLastReportMailHandler.Process(), pbReport is null");
                    continue;
                }
                Singleton<UIManager>.Instance.MailUI.AddReportData(coreReport.Base);
            }

            // The count passed here is the full Reports count, including any entries skipped
            // above.
            Singleton<UIManager>.Instance.MailUI.RenameLastReportItem(m_packet.Reports.Count);
            Singleton<UIManager>.Instance.MailUI.AskLastMailSuccess();
        }
    }
}
