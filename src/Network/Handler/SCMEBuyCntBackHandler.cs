/*
 * Handles the reply to buying an extra practice count. On success, the remaining count is taken
 * from the server, the local purchase counter rises by one, and the military exercise UI is told.
 * Otherwise, a floating error tip is shown.
 */
using System.IO;
using Network;
using Common;
using Common.Utils;
using Config;
using Data;
using Scene;
using UILogic;
using packet;

namespace Network.Handler
{
    public class SCMEBuyCntBackHandler : HandlerBase
    {
        private packet.SCMEBuyCntBack m_packet;

        public SCMEBuyCntBackHandler()
        {

        }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new packet.SCMEBuyCntBack();
            MessageHandler.Deserialize<packet.SCMEBuyCntBack>(stream, m_packet);
        }

        public override void Process()
        {
            if ((uint)m_packet.Code == (uint)Network.ErrorCode.None)
            {
                // SurplusCount is overwritten with the server's value, while BuyPracticeCount is
                // only incremented locally.
                Singleton<RolePracticeData>.Instance.BaseData.SurplusCount = m_packet.SurplusCnt;
                Singleton<RolePracticeData>.Instance.BaseData.BuyPracticeCount += 1;
                Singleton<UIManager>.Instance.MilitaryExerciseUI.BuyPracticePropSuccess();
            }
            else
            {
                FlyTips.ShowErrorCode(MsgID.SCMEBuyCntBack, (uint)m_packet.Code);
            }
        }
    }
}
