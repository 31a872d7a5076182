/*
 * Decodes a member's new signature from UTF-8 and hands it, with the role ID, to
 * RoleGuildData.MemberSignatureChanged. The guild UI is not refreshed in this handler.
 */
using System.IO;

using packet;
using Common;
using UILogic;
using Data;

namespace Network.Handler
{
    public class SCBroMemSignatureChangeHandler : HandlerBase
    {
        private SCBroMemSignatureChange m_packet = null;
        public SCBroMemSignatureChangeHandler() : base() { }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCBroMemSignatureChange();
            MessageHandler.Deserialize<SCBroMemSignatureChange>(stream, m_packet);
        }

        // 处理协议 
        public override void Process()
        {
            ulong memID = m_packet.RoleID;
            string signature = ConvertEx.UTF8ToStr(m_packet.Signature);
            Singleton<RoleGuildData>.Instance.MemberSignatureChanged(memID, signature);
        }
    }
}
