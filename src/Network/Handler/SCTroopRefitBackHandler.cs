/*
 * Handles the reply to starting a refit. On a zero code it builds a refit entry from the packet,
 * appends it to the refit list, tells the production UI a refit was queued and plays the
 * production voice. Otherwise it shows this message's error tip.
 */
using System;
using System.IO;
using Common;
using LuaScript;
using ProtoBuf;
using Data;
using UILogic;

namespace Network.Handler
{
    public class SCTroopRefitBackHandler : HandlerBase
    {
        private packet.SCTroopRefitBack m_packet;

        public SCTroopRefitBackHandler()
        {
        }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new packet.SCTroopRefitBack();
            MessageHandler.Deserialize(stream, m_packet);
        }

        public override void Process()
        {
            if (m_packet.Code == 0)
            {
                ProductionTankData tankData = new ProductionTankData();
                tankData.QData.Id = m_packet.ID;
                tankData.QData.Count = m_packet.Count;
                tankData.QData.AllTime = m_packet.AllTime;
                // The new entry starts with its remaining time equal to its total, AllTime.
                tankData.QData.SurplusTime = m_packet.AllTime;
                tankData.QData.Index = m_packet.Index;
                tankData.QData.State = (ProduceState)m_packet.State;
                System.Collections.Generic.List<ProductionTankData> queue = Singleton<RoleQueuesData>.Instance.GetRefitList();
                queue.Add(tankData);
                // The refit cancel handler passes the same fixed value 9 as the cell.
                Singleton<UIManager>.Instance.ProduceTanksUI.ProduceTankBack(9u);
                Singleton<SoundManager>.Instance.PlayProduceVoice();
            }
            else
            {
                FlyTips.ShowErrorCode(MsgID.SCTroopRefitBack, (uint)m_packet.Code);
            }	
        }
    }
}
