/*
 * Handles the reply to a map point move request. Success needs no action here; a non-zero code is
 * shown as an error tip for this message ID.
 */
using System.IO;
using Network;
using packet;
using Scene;
using UnityEngine;
using Common;
using UILogic;

namespace Network.Handler
{
    public class SCPointMoveBackHandler : HandlerBase
    {
        SCPointMoveBack m_packet;
        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCPointMoveBack();
            MessageHandler.Deserialize(stream, m_packet);
        }

        public override void Process()
        {
            if (m_packet.Code != 0)
            {
                UILogic.FlyTips.ShowErrorCode(MsgID.SCPointMoveBack, (uint)m_packet.Code);
            }
        }
    }
}
