/*
 * Forwards a new remaining time for a march route to the world march route manager. The route is
 * chosen by action ID and role ID, the same key the route end handler uses to remove it.
 */
using ClientServerCommon;
using System.IO;
using Common;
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
    public class SCMarchRouteTimeUpdateHandler : HandlerBase
    {
        SCMarchRouteTimeUpdate m_packet;

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCMarchRouteTimeUpdate();
            MessageHandler.Deserialize(stream, m_packet);
        }

        public override void Process()
        {
            Singleton<WorldMarchRouteManager>.Instance.UpdateRouteTime(
                m_packet.ActionID, m_packet.RoleID, m_packet.SurplusTime);
        }
    }
}
