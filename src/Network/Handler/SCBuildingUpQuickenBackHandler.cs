/*
 * Handles the reply to a building speed-up request by showing an error tip for any non-success
 * code; a success reply changes no state here.
 */
using UnityEngine;
using System.IO;
using packet;
using Common;
using Config;
using Data;
using Logic;
using Scene;
using UILogic;
 
namespace Network.Handler
{
    public class SCBuildingUpQuickenBackHandler : HandlerBase
    {
        private SCBuildingUpQuickenBack m_packet;
 
        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCBuildingUpQuickenBack();
            MessageHandler.Deserialize(stream, m_packet);
        }
 
        public override void Process()
        {
            // Code is cast to uint for the error lookup, which is keyed by this message ID.
            if (m_packet.Code != SCBuildingUpQuickenBack.ErrorCode.Success)
            {
                FlyTips.ShowErrorCode(MsgID.SCBuildingUpQuickenBack, (uint)m_packet.Code);
            }
        }
    }
}
