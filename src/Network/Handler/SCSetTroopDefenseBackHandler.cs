/*
 * Handles the reply to setting troop defense. Any code other than success shows an error tip for
 * this message ID. A success code changes nothing here.
 */
using System.IO;
using Network;
using packet;

namespace Network.Handler
{
    public class SCSetTroopDefenseBackHandler : HandlerBase
    {
        private SCSetTroopDefenseBack m_packet;

        public SCSetTroopDefenseBackHandler()
            : base()
        { }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCSetTroopDefenseBack();
            MessageHandler.Deserialize<SCSetTroopDefenseBack>(stream, m_packet);
        }

        public override void Process()
        {
			if (m_packet.Code != SCSetTroopDefenseBack.Operation.OPERATION_SUCCESS) {
				UILogic.FlyTips.ShowErrorCode(MsgID.SCSetTroopDefenseBack, (uint)m_packet.Code);
			}
        }
    }
}
