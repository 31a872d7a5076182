/*
 * Handles the server's reply to a legion-fight action request. Only failures are acted on, shown
 * as a floating error tip under this message ID; a Code of ErrorCode.None does nothing here.
 * Process reads the packet Deserialize stored.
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
    public class SCLegionFightActBackBackHandler : HandlerBase
    {
        private packet.SCLegionFightActBackBack m_packet;

        public SCLegionFightActBackBackHandler()
        {

        }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new packet.SCLegionFightActBackBack();
            MessageHandler.Deserialize<packet.SCLegionFightActBackBack>(stream, m_packet);
        }

        public override void Process()
        {
            if ((uint)m_packet.Code != (uint)Network.ErrorCode.None)
            {
                FlyTips.ShowErrorCode(MsgID.SCLegionFightActBackBack, (uint)m_packet.Code);
            }
        }
    }
}
