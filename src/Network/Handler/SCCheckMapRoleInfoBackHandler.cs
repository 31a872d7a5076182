/*
 * Handles the reply to inspecting another player on the map. On success it maps X and Y to a cell
 * ID, copies Rank, Head, ArmyName and Fight into that cell's player data, and shows the role tip.
 */
using UnityEngine;
using System.IO;
using packet;
using Common;
using Config;
using Data;
using UILogic;

namespace Network.Handler
{
    public class SCCheckMapRoleInfoBackHandler : HandlerBase
    {
        private SCCheckMapRoleInfoBack m_packet;

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCCheckMapRoleInfoBack();
            MessageHandler.Deserialize(stream, m_packet);
        }

        public override void Process()
        {
            if (m_packet.Code == 0)
            {
                uint cellID = Singleton<MapDataManager>.Instance.GetCellID((int)m_packet.X, (int)m_packet.Y);
                CellDynamicData data = Singleton<MapAreaData>.Instance.GetCellDynamicData(cellID);
                // Missing cell or player data skips the copy, but ShowOtherRoleTip still runs with
                // data, which may be null.
                if (data != null && data.PlayerData != null)
                {
                    data.PlayerData.Rank = m_packet.Rank;
                    data.PlayerData.Head = m_packet.Head;
                    data.PlayerData.ArmyName = ConvertEx.UTF8ToStr(m_packet.ArmyName, 0, m_packet.ArmyName.Length);
                    // Fight is narrowed to uint to fit Power.
                    data.PlayerData.Power = (uint)m_packet.Fight;
                }

                Singleton<MapGroundManager>.Instance.ShowOtherRoleTip(data);
            }
            else
            {
                FlyTips.ShowErrorCode(MsgID.SCSpyBack, m_packet.Code);
            }
        }
    }
}
