/*
 * Handles the reply to a request to speed up a science upgrade. On success, only the science
 * center UI is told, by entry ID, and no queue data is changed here. Any other code is shown as an
 * error tip for this message ID.
 */
using System.IO;
using Network;
using packet;
using Common;

namespace Network.Handler
{
    public class SCScieneUpQuickenBackHandler : HandlerBase
    {
        private SCScieneUpQuickenBack m_packet;

        public SCScieneUpQuickenBackHandler()
            : base()
        { }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCScieneUpQuickenBack();
            MessageHandler.Deserialize<SCScieneUpQuickenBack>(stream, m_packet);
        }

        public override void Process()
        {
            if (m_packet.Code == SCScieneUpQuickenBack.Operation.OPERATION_SUCCESS) {
                Singleton<UILogic.UIManager>.Instance.ScienceCenterUI.ScienceQuickenSuccess(m_packet.ID);
            }
            else {
                UILogic.FlyTips.ShowErrorCode(MsgID.SCScieneUpQuickenBack, (uint)m_packet.Code);
            }
        }
    }
}
