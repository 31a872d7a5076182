/*
 * Handles the reply to speeding up a refit queue entry with an item. On a zero code it shows the
 * success tip, sets the new remaining time on the matching refit entry and refreshes its refit
 * row. Any other code shows this message's error tip.
 */
using System;
using System.IO;
using Common;
using Config;
using Data;
using ProtoBuf;
using UILogic;

namespace Network.Handler
{
    public class SCTroopRefQuickenByItemBackHandler : HandlerBase
    {
        private packet.SCTroopRefQuickenByItemBack m_packet;

        public SCTroopRefQuickenByItemBackHandler()
        {
        }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new packet.SCTroopRefQuickenByItemBack();
            MessageHandler.Deserialize(stream, m_packet);
        }

        public override void Process()
        {
            if (m_packet.Code == 0)
            {
                SingleInfo singleInfo = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
                FlyTips.ShowSingle(singleInfo.SpeedSuccessTipsStr);

                System.Collections.Generic.List<ProductionTankData> queue = Singleton<RoleQueuesData>.Instance.GetRefitList();

                // Unlike the production handler, the scan does not stop at a match, so every refit
                // entry carrying this index is updated and refreshed.
                for (int i = 0; i < queue.Count; ++i)
                {
                    if (queue[i].QData.Index == m_packet.Index)
                    {
                        queue[i].QData.SurplusTime = m_packet.SurplusTime;
                        Singleton<UIManager>.Instance.ProduceTanksUI.UpdateRefitTankState(m_packet.Index,
                            queue[i].QData);
                    }
                }
            }
            else
            {
                UILogic.FlyTips.ShowErrorCode(MsgID.SCTroopRefQuickenByItemBack, (uint)m_packet.Code);
            }
            
        }
    }
}
