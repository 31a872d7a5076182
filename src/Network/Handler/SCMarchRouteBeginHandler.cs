/*
 * Adds the march route carried in the packet to the world march route manager. The route list and
 * time update handlers use the same manager. The packet's route object is passed on without any
 * conversion.
 */
using ClientServerCommon;
using System.IO;
using Common;
using Data;
using Network;
using packet;
using Scene;
using Constants;
using Utility;
using Config;
using Logic;
using UnityEngine;
using Protocol;

namespace Network.Handler
{
    public class SCMarchRouteBeginHandler : HandlerBase
    {
        SCMarchRouteBegin m_packet;

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCMarchRouteBegin();
            MessageHandler.Deserialize(stream, m_packet);
        }

        public override void Process()
        {
            Singleton<WorldMarchRouteManager>.Instance.AddRoute(m_packet.Route);
        }
    }
}
