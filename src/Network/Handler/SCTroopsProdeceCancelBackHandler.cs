/*
 * Handles the reply to cancelling tank production. On a zero code it removes the production entry
 * with the packet's index from RoleQueuesData, then updates the production UI for the packet's
 * cell. Otherwise it shows this message's error tip.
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
    public class SCTroopsProdeceCancelBackHandler : HandlerBase
    {
        private packet.SCTroopsProdeceCancelBack m_packet;

        public SCTroopsProdeceCancelBackHandler()
        {
        }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new packet.SCTroopsProdeceCancelBack();
            MessageHandler.Deserialize(stream, m_packet);
        }

        public override void Process()
        {
            if (m_packet.Code == 0)
            {
                Singleton<RoleQueuesData>.Instance.RemoveProduceTankData(m_packet.Index);

                Singleton<UIManager>.Instance.ProduceTanksUI.CancelProduceTankBack(m_packet.CellID, m_packet.Index);
            }
            else
            {
                 FlyTips.ShowErrorCode(MsgID.SCTroopsProdeceCancelBack, (uint)m_packet.Code);
            }
        }
    }
}
