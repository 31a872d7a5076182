/*
 * Adds every route in the server's list to the world march route manager one at a time. It uses
 * the same AddRoute call as the single-route begin handler. An empty list changes nothing.
 */
using System.Collections.Generic;
using System.IO;
using Common;
using Data;
using packet;
using Scene;
using Utility;
using Logic;
using UILogic;

namespace Network.Handler
{
    public class SCMarchRouteListHandler : HandlerBase
    {
        SCMarchRouteList m_packet;

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCMarchRouteList();
            MessageHandler.Deserialize(stream, m_packet);
        }

        public override void Process()
        {
            for (int i = 0; i < m_packet.List.Count; i++)
            {
                Singleton<WorldMarchRouteManager>.Instance.AddRoute(m_packet.List[i]);
            }
        }
    }
}
