/*
 * Handles the reply to a science upgrade cancel request. On success, the queue entry with the
 * packet's ID is removed from the role's queue data before the science center UI is told about the
 * cancel. Any other code shows an error tip for this message ID.
 */
using System.IO;
using Network;
using packet;
using Common;

namespace Network.Handler
{
    public class SCScienceUpCancelBackHandler : HandlerBase
    {
        private SCScienceUpCancelBack m_packet;

        public SCScienceUpCancelBackHandler()
            : base()
        { }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCScienceUpCancelBack();
            MessageHandler.Deserialize<SCScienceUpCancelBack>(stream, m_packet);
        }

        public override void Process()
        {
            if (m_packet.Code == SCScienceUpCancelBack.Operation.OPERATION_SUCCESS) {
                Singleton<Data.RoleQueuesData>.Instance.RemoveScienceData(m_packet.ID);
                Singleton<UILogic.UIManager>.Instance.ScienceCenterUI.ScienceCancelUpBack(m_packet.ID);
            }
            else {
                // The code is cast to uint because the error tip takes a numeric code along with
                // the message ID.
                UILogic.FlyTips.ShowErrorCode(MsgID.SCScienceUpCancelBack, (uint)m_packet.Code);
            }
        }
    }
}
