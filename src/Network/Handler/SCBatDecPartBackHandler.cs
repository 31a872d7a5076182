/*
 * Handles the reply to a multi-part resolve. After Deserialize, Process passes the packet's types
 * to ResolveMultiPopup on code 0, and otherwise shows an error tip for this message ID.
 */
using packet;
using System.IO;

using UILogic;

namespace Network.Handler
{
    public class SCBatDecPartBackHandler : HandlerBase
    {
        SCBatDecPartBack m_packet;

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCBatDecPartBack();
            MessageHandler.Deserialize(stream, m_packet);
        }

        public override void Process()
        {
            if (m_packet.Code == 0)
            {
                Common.Singleton<PopupManager>.Instance.ResolveMultiPopup.ResolveMultiPartSuccess(m_packet.Types);
            }
            else
            {
                FlyTips.ShowErrorCode(MsgID.SCBatDecPartBack, (uint)m_packet.Code);
            }
        }
    }
}
