/*
 * Applies a guild science level broadcast by passing the science ID and level to
 * RoleGuildScienceData and then notifying the guild science UI. The UI is told only that a level
 * changed, not which science changed.
 */
using System.IO;

using packet;
using Common;
using UILogic;
using Data;

namespace Network.Handler
{
    public class SCBroLScieneLvlChangeHandler : HandlerBase
    {
        private SCBroLScieneLvlChange m_packet = null;
        public SCBroLScieneLvlChangeHandler() : base() { }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCBroLScieneLvlChange();
            MessageHandler.Deserialize<SCBroLScieneLvlChange>(stream, m_packet);
        }

        // 处理协议 
        public override void Process()
        {
            Singleton<RoleGuildScienceData>.Instance.ScienceLvlChange(m_packet.ScieneID, m_packet.Lvl);
            Singleton<UIManager>.Instance.GuildScienceUI.ScienceLvlChanged();
        }
    }
}
