/*
 * Handles the reply to cancelling a refit. On a zero code it removes the refit entry with the
 * packet's Idx from RoleQueuesData. It then updates the production UI with the same fixed cell
 * value 9 that the refit-start handler uses. Otherwise it shows the error tip.
 */
using System.IO;
using Common;
using Data;
using LuaScript;
using ProtoBuf;
using UILogic;

namespace Network.Handler
{
    public class SCTroopRefitCancelBackHandler : HandlerBase
    {
        private packet.SCTroopRefitCancelBack m_packet;

        public SCTroopRefitCancelBackHandler()
        {
        }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new packet.SCTroopRefitCancelBack();
            MessageHandler.Deserialize(stream, m_packet);
        }

        public override void Process()
        {
            if (m_packet.Code == 0)
            {
                Singleton<RoleQueuesData>.Instance.RemoveRefitTankData(m_packet.Idx);
                Singleton<UIManager>.Instance.ProduceTanksUI.CancelProduceTankBack(9u, m_packet.Idx);
            }
            else
            {
                 FlyTips.ShowErrorCode(MsgID.SCTroopRefitCancelBack, (uint)m_packet.Code);
            }
        }
    }
}
