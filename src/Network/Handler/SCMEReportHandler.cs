/*
 * Adds a practice record from the server. The whole packet goes to RolePracticeData.AddRecordData,
 * then the practice record UI refills its list and the military exercise UI updates its record
 * count. The data is stored before both UI calls, so they see the new record.
 */
using System.IO;
using Network;
using Common;
using Common.Utils;
using Config;
using Data;
using Scene;
using UILogic;
using Logic;
using packet;

namespace Network.Handler
{
    public class SCMEReportHandler : HandlerBase
    {
        private packet.SCMEReport m_packet;

        public SCMEReportHandler()
        {

        }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new packet.SCMEReport();
            MessageHandler.Deserialize<packet.SCMEReport>(stream, m_packet);
        }

        public override void Process()
        {
            Singleton<RolePracticeData>.Instance.AddRecordData(m_packet);
            Singleton<UIManager>.Instance.PracticeRecordUI.FillRecordData();
            Singleton<UIManager>.Instance.MilitaryExerciseUI.SetBattleRecordCount();
        }
    }
}
