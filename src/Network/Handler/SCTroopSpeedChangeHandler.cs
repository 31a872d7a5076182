/*
 * Stores the server's troop speed bonus in RoleBaseData, replacing the previous value; nothing
 * else is refreshed here.
 */
using System.IO;
using Data;
using ProtoBuf;

namespace Network.Handler
{
    public class SCTroopSpeedChangeHandler : HandlerBase
    {
        private packet.SCTroopSpeedChange m_packet;

        public SCTroopSpeedChangeHandler()
        {
        }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new packet.SCTroopSpeedChange();
            MessageHandler.Deserialize(stream, m_packet);
        }

        public override void Process()
        {
            Common.Singleton<RoleBaseData>.Instance.TroopSpeedAdd = m_packet.Speed;
        }
    }
}
