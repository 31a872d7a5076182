/*
 * Handles a refit finishing. It marks the refit with the packet's index as done in RoleQueuesData,
 * then tells the production UI and plays the completion voice. The queue data is updated before
 * the UI call.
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
    public class SCTroopRefitTimerOverHandler : HandlerBase
    {
        private packet.SCTroopRefitTimerOver m_packet;

        public SCTroopRefitTimerOverHandler()
        {
        }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new packet.SCTroopRefitTimerOver();
            MessageHandler.Deserialize(stream, m_packet);
        }

        public override void Process()
        {
            Singleton<RoleQueuesData>.Instance.RefitTankSuccess(m_packet.Index);
            Singleton<UIManager>.Instance.ProduceTanksUI.RefitTankSuccess(m_packet.Index);
            Singleton<SoundManager>.Instance.PlayProduceCompleteVoice();
        }
    }
}
