/*
 * Applies an experience update pushed by the server. The new Exp value replaces the one on
 * RoleBaseData, then the main UI and the role info UI refresh their experience display. The value
 * is a full replacement, not an increment.
 */
using System.IO;
using Common;
using Data;
using Scene;
using DataTable;
using UILogic;

namespace Network
{
    namespace Handler
    {
        public class SCExpChangeHandler : HandlerBase
        {
            private packet.SCExpChange m_packet = null;

            public SCExpChangeHandler()
            {
            }

            public override void Deserialize(MemoryStream stream)
            {
                m_packet = new packet.SCExpChange();
                MessageHandler.Deserialize(stream, m_packet);
            }

            public override void Process()
            {
                Singleton<RoleBaseData>.Instance.Exp = m_packet.Exp;

                Singleton<UIManager>.Instance.MainUI.ExpChange();
                Singleton<UIManager>.Instance.RoleInfoUI.SetRoleExp();
            }
        }
    }
}
