/*
 * Handles the reply to speeding up a refit. A zero code only notifies the production UI of success
 * and changes no queue data here; any other code shows this message's error tip.
 */
using System.IO;
using Common;
using LuaScript;
using ProtoBuf;
using Data;
using UILogic;

namespace Network.Handler
{
    public class SCTroopRefitQuickenBackHandler : HandlerBase
    {
        private packet.SCTroopRefitQuickenBack m_packet;

        public SCTroopRefitQuickenBackHandler()
        {
        }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new packet.SCTroopRefitQuickenBack();
            MessageHandler.Deserialize(stream, m_packet);
        }

        public override void Process()
        {
            if (m_packet.Code == 0)
            {
                Singleton<UIManager>.Instance.ProduceTanksUI.QuickenProduceTankSuccess();
            }
            else
            {
                 FlyTips.ShowErrorCode(MsgID.SCTroopRefitQuickenBack, (uint)m_packet.Code);
            }
        }
    }
}
