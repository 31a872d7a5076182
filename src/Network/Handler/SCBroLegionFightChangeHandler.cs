/*
 * Writes the guild's total fight power from the broadcast into the guild base data, overwriting
 * the old value. No UI refresh is called here.
 */
using System.IO;

using packet;
using Common;
using UILogic;
using Data;

namespace Network.Handler
{
    public class SCBroLegionFightChangeHandler : HandlerBase
    {
        private SCBroLegionFightChange m_packet = null;
        public SCBroLegionFightChangeHandler() : base() { }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCBroLegionFightChange();
            MessageHandler.Deserialize<SCBroLegionFightChange>(stream, m_packet);
        }

        // 处理协议 
        public override void Process()
        {
            Singleton<RoleGuildData>.Instance.SummaryData.BaseData.GuildPower = m_packet.Fight;
        }
    }
}
