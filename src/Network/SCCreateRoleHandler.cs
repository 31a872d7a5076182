/*
 * Reacts to the server asking the client to create a role. It sends a CREATE_ROLE_START analytics
 * event, shows the create-role UI and hides the wait popup. It then has the login UI save the
 * remembered account option and the server list UI save the recent server. The packet is
 * deserialized, but Process reads none of its fields.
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
        public class SCCreateRoleHandler : HandlerBase
        {
            private packet.SCCreateRole m_packet = null;

            public SCCreateRoleHandler()
            {
            }

            public override void Deserialize(MemoryStream stream)
            {
                m_packet = new packet.SCCreateRole();
                MessageHandler.Deserialize(stream, m_packet);
            }

            public override void Process()
            {
                Singleton<Upload>.Instance.EventAnalytics(EventType.CREATE_ROLE_START, string.Empty);
                Singleton<UIManager>.Instance.ShowUI(UIType.CreateRole);
                Singleton<PopupManager>.Instance.HidePopup(PopupType.Wait);
                Singleton<UIManager>.Instance.LoginUI.SetIsRememberAccountPwd();
                Singleton<UIManager>.Instance.ServerListUI.SaveRecentLoginServer();
            }
        }
    }
}
