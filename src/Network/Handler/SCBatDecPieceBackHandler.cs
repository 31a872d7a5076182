/*
 * Handles the reply to a multi-chip resolve. After Deserialize, Process passes the packet's types
 * to ResolveMultiPopup on code 0, and otherwise shows an error tip for this message ID.
 */
using packet;
using System.IO;
using UILogic;

namespace Network.Handler
{
    public class SCBatDecPieceBackHandler : HandlerBase
    {
        SCBatDecPieceBack m_packet;

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCBatDecPieceBack();
            MessageHandler.Deserialize(stream, m_packet);
        }

        public override void Process()
        {
            if (m_packet.Code == 0)
            {
                Common.Singleton<PopupManager>.Instance.ResolveMultiPopup.ResolveMultiChipSuccess(m_packet.Types);
            }
            else
            {
                FlyTips.ShowErrorCode(MsgID.SCBatDecPieceBack, (uint)m_packet.Code);
            }
        }
    }
}
