/*
 * Applies a guild science experience broadcast by passing the science ID and new experience to
 * RoleGuildScienceData and then notifying the guild science UI. The UI is told only that
 * experience changed, not which science changed.
 */
using System.IO;

using packet;
using Common;
using UILogic;
using Data;

namespace Network.Handler
{
    public class SCBroLScieneExpChangeHandler : HandlerBase
    {
        private SCBroLScieneExpChange m_packet = null;
        public SCBroLScieneExpChangeHandler() : base() { }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCBroLScieneExpChange();
            MessageHandler.Deserialize<SCBroLScieneExpChange>(stream, m_packet);
        }

        // 处理协议 
        public override void Process()
        {
            Singleton<RoleGuildScienceData>.Instance.ScienceExpChange(m_packet.ScieneID,m_packet.Exp);
            Singleton<UIManager>.Instance.GuildScienceUI.ScienceExpChanged();
        }
    }
}
