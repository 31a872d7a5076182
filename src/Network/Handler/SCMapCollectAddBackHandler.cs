/*
 * Handles the reply to a request that adds a collected map entry. Success needs no client action
 * here; any non-zero code is shown as an error tip keyed by this message ID.
 */
using System.IO;
using Common;
using DataTable;
using packet;
using UILogic;
using UnityEngine;

namespace Network.Handler
{
    public class SCMapCollectAddBackHandler : HandlerBase
    {
        SCMapCollectAddBack m_packet;

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCMapCollectAddBack();
            MessageHandler.Deserialize(stream, m_packet);
        }

        public override void Process()
        {
            if (m_packet.Code != 0)
            {
                FlyTips.ShowErrorCode(MsgID.SCMapCollectAddBack, (uint)m_packet.Code);
            }
        }
    }
}
