/*
 * Handles the server's reply to editing legion info. ErrorCode.None notifies the edit-guild popup,
 * and any other code shows a floating error tip under this message ID.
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
    public class SCLegionInfoSetBackHandler : HandlerBase
    {
        private packet.SCLegionInfoSetBack m_packet;

        public SCLegionInfoSetBackHandler()
        {

        }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new packet.SCLegionInfoSetBack();
            MessageHandler.Deserialize<packet.SCLegionInfoSetBack>(stream, m_packet);
        }

        public override void Process()
        {
            // The handler changes no stored data itself; any follow-up on success is left to
            // EditGuildInfoSuccess.
            if ((uint)m_packet.Code == (uint)Network.ErrorCode.None)
            {
                Singleton<PopupManager>.Instance.EditGuildPopup.EditGuildInfoSuccess();
            }
            else
            {
                FlyTips.ShowErrorCode(MsgID.SCLegionInfoSetBack, (uint)m_packet.Code);
            }
        }
    }
}
