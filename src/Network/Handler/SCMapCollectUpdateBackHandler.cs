/*
 * Handles the reply to a request that updates a collected map entry. Nothing changes locally on
 * success; a non-zero code is shown as an error tip for this message ID.
 */
using System.IO;
using Common;
using Data;
using DataTable;
using packet;
using UILogic;
using UnityEngine;

namespace Network.Handler
{
    public class SCMapCollectUpdateBackHandler : HandlerBase
    {
        SCMapCollectUpdateBack m_packet;

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCMapCollectUpdateBack();
            MessageHandler.Deserialize(stream, m_packet);
        }

        public override void Process()
        {
            if (m_packet.Code != 0)
            {
                FlyTips.ShowErrorCode(MsgID.SCMapCollectUpdateBack, (uint)m_packet.Code);
            }
        }
    }
}
