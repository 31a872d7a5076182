/*
 * Replaces the cached army war log list with the logs in the reply, then tells the army war UI to
 * redraw them. It does not check a result code. An empty reply leaves the list empty.
 */
using System;
using System.IO;
using System.Collections.Generic;
using packet;
using Common;

namespace Network.Handler
{
    public class SCGetLegionFightLogsBackHandler : HandlerBase
    {
        SCGetLegionFightLogsBack m_packet;
        public SCGetLegionFightLogsBackHandler()
        {
        }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCGetLegionFightLogsBack();
            MessageHandler.Deserialize(stream, m_packet);
        }

        public override void Process()
        {
            List<Data.ArmyWarLogData> list = Data.ArmyWarData.Instance.GetLogList();
            // The shared list is cleared and refilled in place, so the UI reads only this reply's
            // logs.
            list.Clear();
            for (int i = 0; i < m_packet.Logs.Count; i++)
            {
                Data.ArmyWarLogData data = new Data.ArmyWarLogData();
                SCGetLegionFightLogsBack.Log log = m_packet.Logs[i];
                data.PointID = log.PointID;
                data.IsFight = log.IsFight;
                data.IsOccupation = log.IsOccupation;
                data.IsWin = log.IsWin;
                data.LogIndex = log.Idx;
                // Both names arrive as UTF-8 bytes and are decoded.
                data.OpeeLegionName = log.OpeeLegionName.UTF8ToStr();
                data.OpperName = log.OpperName.UTF8ToStr();
                data.Time = log.Time;
                // Only Attack maps to Attack; every other event type becomes Defense.
                if (log.EType.Equals(SCGetLegionFightLogsBack.EventType.Attack))
                {
                    data.BattleType = Data.ArmyBattleType.Attack;
                }
                else
                {
                    data.BattleType = Data.ArmyBattleType.Defense;
                }

                list.Add(data);
            }
            UILogic.UIManager.Instance.ArmyWarUI.FillLogData();
        }
    }
}
