/*
 * Replaces the supply line data with the server's login snapshot and then has the part screen
 * redraw its supply view. Process clears RoleSupplyData, records the day's refresh count and fills
 * the supply dictionary keyed by line ID.
 */
using System.IO;
using System.Collections.Generic;
using Common;
using Data;
using UILogic;

namespace Network.Handler
{
    /// <summary>
    /// Login snapshot of the supply lines: star rating and attack state of each, and today's refresh
    /// count.
    /// </summary>
    public class SCRoleSupplyLineInfoHandler : HandlerBase
    {
        private packet.SCRoleSupplyLineInfo m_packet;

        public SCRoleSupplyLineInfoHandler()
        {
        }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new packet.SCRoleSupplyLineInfo();
            MessageHandler.Deserialize<packet.SCRoleSupplyLineInfo>(stream, m_packet);
        }

        public override void Process()
        {
            RoleSupplyData roleSupply = Singleton<RoleSupplyData>.Instance;
            roleSupply.ClearSupplyData();
            roleSupply.AlreadyRefreshCount = m_packet.RefCount;
            Dictionary<uint, SupplyData> dic = roleSupply.GetSupplyDataDic();
            foreach (packet.SCRoleSupplyLineInfo.SupplyLine info in m_packet.Lines)
            {
                SupplyData data = new SupplyData();
                data.ID = info.ID;
                data.Assess = info.Assess;
                data.CanAttack = info.CanAttack;
                // The indexer is used rather than Add, so a line ID that appears twice keeps its
                // later entry instead of throwing.
                dic[info.ID] = data;
            }
            Singleton<UIManager>.Instance.PartUI.FillSupplyData();
        }
    }
}
