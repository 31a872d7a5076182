/*
 * Handles the server's reply to speeding up a production queue entry with an item. Deserialize
 * fills m_packet and Process then reads it, so Deserialize must run first. On a zero code, Process
 * shows the success tip, searches production list 1 and then list 2 for the entry with the
 * matching queue index, writes the new remaining time into it and refreshes that factory's row in
 * the production UI. A nonzero code only shows the error tip.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Common;
using Config;
using Data;
using ProtoBuf;
using UILogic;

namespace Network.Handler
{
    public class SCTroopProQuickenByItemBackHandler : HandlerBase
    {
        private packet.SCTroopProQuickenByItemBack m_packet;

        public SCTroopProQuickenByItemBackHandler()
        {
        }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new packet.SCTroopProQuickenByItemBack();
            MessageHandler.Deserialize(stream, m_packet);
        }

        public override void Process()
        {
            // Zero means success; any other code is cast to uint for this message's error tip.
            if (m_packet.Code == 0)
            {
                SingleInfo singleInfo = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
                FlyTips.ShowSingle(singleInfo.SpeedSuccessTipsStr);

                List<ProductionTankData> queue = Singleton<RoleQueuesData>.Instance.GetProductionList1();

                for (int i = 0; i < queue.Count; ++i)
                {
                    // Null slots are skipped. The first match returns, so list 2 is searched only
                    // when list 1 has no entry with this index.
                    if (queue[i] != null && queue[i].QData.Index == m_packet.Index)
                    {
                        queue[i].QData.SurplusTime = m_packet.SurplusTime;

                        Singleton<UIManager>.Instance.ProduceTanksUI.UpdateProductionTankState(EBuildingIndex.TankFact1,
                            m_packet.Index, queue[i].QData);
                        return;
                    }
                }

                // List 2 matches update the TankFact2 production row.
                List<ProductionTankData> queue2 = Singleton<RoleQueuesData>.Instance.GetProductionList2();

                for (int i = 0; i < queue2.Count; ++i)
                {
                    if (queue2[i] != null && queue2[i].QData.Index == m_packet.Index)
                    {
                        queue2[i].QData.SurplusTime = m_packet.SurplusTime;

                        Singleton<UIManager>.Instance.ProduceTanksUI.UpdateProductionTankState(EBuildingIndex.TankFact2,
                            m_packet.Index, queue2[i].QData);
                        return;
                    }
                }
            }
            else
            {
                 UILogic.FlyTips.ShowErrorCode(MsgID.SCTroopProQuickenByItemBack, (uint)m_packet.Code);
            }
            
        }
    }
}
