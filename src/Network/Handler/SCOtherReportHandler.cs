/*
 * Records a report pushed by the server. The unread and total report counters go up, and the
 * report is stored through the role mail data. The stored report's base is then given to the mail
 * UI, and the use-position popup is also told that its item use succeeded.
 */
using ClientServerCommon;
using System.IO;
using Common;
using Config;
using Data;
using Network;
using packet;
using Scene;
using Constants;
using Utility;
using Config;
using Logic;
using UnityEngine;
using Protocol;
using UI;
using UILogic;
using Model;
using DataTable;
using lx;

namespace Network.Handler
{
    public class SCOtherReportHandler : HandlerBase
    {
        SCOtherReport m_packet;

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCOtherReport();
            MessageHandler.Deserialize(stream, m_packet);
        }

        public override void Process()
        {
            //红点
            Singleton<RoleMailData>.Instance.ReportNotReadCount++;
            Singleton<RoleMailData>.Instance.ReportAllCount++;
            // AddOtherReport returns the stored report, and its Base is what the mail UI receives.
            // This keeps the UI entry tied to the stored data rather than to the raw packet.
            Data.PBReport pbReport = Singleton<RoleMailData>.Instance.AddOtherReport(m_packet);

            Singleton<UIManager>.Instance.MailUI.AddNewReportData(pbReport.Base);
            Singleton<PopupManager>.Instance.UsePositionPopup.UsePositionPropSuccess();
        }
    }
}
