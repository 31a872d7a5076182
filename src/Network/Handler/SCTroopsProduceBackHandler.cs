/*
 * Handles the reply to starting tank production. On a zero code it builds a production entry and
 * appends it to production list 1 or 2, chosen by the packet's cell. It then notifies the
 * production UI and the Lua side and plays the production voice. Otherwise it shows this message's
 * error tip.
 */
using System;
using System.IO;
using Common;
using Data;
using LuaScript;
using ProtoBuf;
using UILogic;

namespace Network.Handler
{
	public class SCTroopsProduceBackHandler : HandlerBase
	{
		private packet.SCTroopsProduceBack m_packet;

        public SCTroopsProduceBackHandler()
        {
        }

		public override void Deserialize(MemoryStream stream)
		{
			m_packet = new packet.SCTroopsProduceBack();
			MessageHandler.Deserialize(stream, m_packet);
		}

		public override void Process()
		{
			if (m_packet.Code == 0)
			{
                ProductionTankData tankData = new ProductionTankData();
                tankData.QData.Index = m_packet.Index;
                tankData.QData.Id = m_packet.TankID;
                tankData.QData.Count = m_packet.Count;
                tankData.QData.State = (ProduceState)m_packet.ProState;
                // Only SurplusTime is read here, so it seeds both the total and the remaining time
                // of the new entry.
                tankData.QData.AllTime = m_packet.SurplusTime;
                tankData.QData.SurplusTime = m_packet.SurplusTime;

                // Cell 7 selects list 1 and cell 8 selects list 2. Any other cell only logs an
                // error, so the entry is dropped, but the UI, Lua and sound calls below still run.
                if (m_packet.CellID == 7u)
                {
                    System.Collections.Generic.List<ProductionTankData> queue = Singleton<RoleQueuesData>.Instance.GetProductionList1();
                    queue.Add(tankData);
                }
                else if (m_packet.CellID == 8u)
                {
                    System.Collections.Generic.List<ProductionTankData> queue = Singleton<RoleQueuesData>.Instance.GetProductionList2();
                    queue.Add(tankData);
                }
                else
                {

                    Common.Output.Error(string.Format("m_packet.CellID={0} is error", m_packet.CellID));
                }
				
                Singleton<UIManager>.Instance.ProduceTanksUI.ProduceTankBack(m_packet.CellID);
                
                Singleton<CallLuaMethod>.Instance.ProduceTankBack();
                Singleton<SoundManager>.Instance.PlayProduceVoice();
			}
			else
			{
				FlyTips.ShowErrorCode(MsgID.SCTroopsProduceBack, (uint)m_packet.Code);
			}
		}
	}
}
