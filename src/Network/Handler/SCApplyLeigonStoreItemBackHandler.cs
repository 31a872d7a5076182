/*
 * Handles the reply to a store item application. After Deserialize, Process tells
 * OpGuildGoodsPopup the application succeeded on code 0, and otherwise shows an error tip keyed by
 * this message ID.
 */
using packet;
using System.IO;

using UILogic;

namespace Network.Handler
{
    public class SCApplyLeigonStoreItemBackHandler : HandlerBase
    {
        SCApplyLeigonStoreItemBack m_packet;

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCApplyLeigonStoreItemBack();
            MessageHandler.Deserialize(stream, m_packet);
        }

        public override void Process()
        {
            if (m_packet.Code == 0)
            {
                Common.Singleton<PopupManager>.Instance.OpGuildGoodsPopup.ApplyGoodsSuccess();
            }
            else
            {
                FlyTips.ShowErrorCode(MsgID.SCApplyLeigonStoreItemBack, (uint)m_packet.Code);
            }
        }
    }
}
