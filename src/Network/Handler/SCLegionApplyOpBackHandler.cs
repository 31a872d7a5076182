/*
 * Reacts to the server's answer to an operation on the legion apply list. A Code equal to
 * ErrorCode.None tells the guild UI the operation succeeded; any other code is shown as a floating
 * error tip keyed by this message ID.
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
    public class SCLegionApplyOpBackHandler : HandlerBase
    {
        private packet.SCLegionApplyOpBack m_packet;

        public SCLegionApplyOpBackHandler()
        {

        }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new packet.SCLegionApplyOpBack();
            MessageHandler.Deserialize<packet.SCLegionApplyOpBack>(stream, m_packet);
        }

        public override void Process()
        {
            // Both sides are cast to uint so they compare as plain numbers.
            if ((uint)m_packet.Code == (uint)Network.ErrorCode.None)
            {
                Singleton<UIManager>.Instance.GuildUI.OpApplyListSuccess();
            }
            else
            {
                FlyTips.ShowErrorCode(MsgID.SCLegionApplyOpBack, (uint)m_packet.Code);
            }
        }
    }
}
