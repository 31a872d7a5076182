/*
 * Marks a running troop action as gathering. After Deserialize, Process updates the matching
 * PerformTaskData with load, resource ID and cell, then refreshes that cell's building. It picks
 * the packet's resource amount by building type and pushes the changed record to both troop-list
 * screens.
 */
using packet;
using System.IO;
using UILogic;
using Config;
using Data;
using Logic;

namespace Network.Handler
{
    public class SCActionCollectHandler : HandlerBase
    {
        SCActionCollect m_packet;

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCActionCollect();
            MessageHandler.Deserialize(stream, m_packet);
        }

        public override void Process()
        {
            // The packet's X and Y are combined into the cell ID that WorldMap uses as its key.
            uint cellID = WorldMap.GetCellID(m_packet.X, m_packet.Y);

            PerformTaskData data = Common.Singleton<RolePerformTaskData>.Instance.GetPerformTaskData(m_packet.Index);
            data.State = TroopState.Gather;
            data.Load = m_packet.Load;
            data.ResID = m_packet.ResID;
            data.CellID = cellID;
            Common.Singleton<WorldMap>.Instance.RefurbishBuildingState(cellID);
            
            // The configured building type chooses which resource field of the packet becomes
            // data.Res. A type outside 1 to 5 leaves data.Res as it was.
            WorldBuildingInfo buildInfo = Common.Singleton<ConfigManager>.Instance.WorldBuildingConfig.GetInfo((uint)m_packet.ResID);
            switch(buildInfo.type)//资源类型.1:铁矿;2:重油;3:镍矿;4:铀矿;5:紫晶矿;
            {
                case 1:
                    data.Res = m_packet.Res.Iron;
                    break;
                case 2:
                    data.Res = m_packet.Res.HeavyOil;
                    break;
                case 3:
                    data.Res = m_packet.Res.Nickel;
                    break;
                case 4:
                    data.Res = m_packet.Res.DU;
                    break;
                case 5:
                    data.Res = m_packet.Res.Amethyst;
                    break;
            }
           
            Common.Singleton<UIManager>.Instance.EmbattleUI.ModifyPerformTaskItem(data);
            Common.Singleton<UIManager>.Instance.MainUI.TroopProgressUI.ModifyPerformTaskItem(data);
        }
    }
}
