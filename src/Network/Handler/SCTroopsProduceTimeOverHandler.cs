/*
 * Handles tank production finishing. RoleQueuesData marks the entry with the packet's index as
 * done and returns an EBuildingIndex. The production UI call needs that value, so the data call
 * must come first. The Lua finish hook and the completion voice follow.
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
    public class SCTroopsProduceTimeOverHandler : HandlerBase
    {
        private packet.SCTroopsProduceTimeOver m_packet;

        public SCTroopsProduceTimeOverHandler()
        {
        }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new packet.SCTroopsProduceTimeOver();
            MessageHandler.Deserialize(stream, m_packet);
        }

        public override void Process()
        {
            EBuildingIndex index = Singleton<RoleQueuesData>.Instance.ProduceTankSuccess(m_packet.Index);
            Singleton<UIManager>.Instance.ProduceTanksUI.ProduceTankSuccess(m_packet.Index,index);

            Singleton<CallLuaMethod>.Instance.ProduceTankFinish();
            Singleton<SoundManager>.Instance.PlayProduceCompleteVoice();
        }
    }
}
