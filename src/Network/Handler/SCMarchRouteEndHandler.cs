/*
 * Removes a march route from the world march route manager when the server reports that it ended.
 * The route is identified by the action ID and role ID pair, the same pair the time update handler
 * uses.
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
    public class SCMarchRouteEndHandler : HandlerBase
    {
        SCMarchRouteEnd m_packet;

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCMarchRouteEnd();
            MessageHandler.Deserialize(stream, m_packet);
        }

        public override void Process()
        {
            Singleton<WorldMarchRouteManager>.Instance.RemoveRoute(m_packet.ActionID, m_packet.RoleID);
        }
    }
}
