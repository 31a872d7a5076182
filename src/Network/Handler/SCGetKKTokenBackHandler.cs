/*
 * On a success code, passes the chat token from the server to the chat proxy, then logs the
 * current role in to chat. It fills a GameUserInfo from the role data and the selected server.
 * Deserialize must run before Process, and any non-zero code is ignored without a message.
 */
using System.IO;
using UnityEngine;
using packet;
using Common;

namespace Network.Handler
{
    public class SCGetKKTokenBackHandler : HandlerBase
    {
        SCGetKKTokenBack m_packet = null;
        public SCGetKKTokenBackHandler()
        {
        }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCGetKKTokenBack();
            MessageHandler.Deserialize(stream, m_packet);
        }

        public override void Process()
        {
            // Only code 0 goes on; the token is handed over before Login is called.
            if (m_packet.Code == 0)
            {
                Plugin.ChatProxy.Instance.OnGetTokenBack(m_packet.Token);

                GameUserInfo userInfo = new GameUserInfo();
                // The role ID stands in for both the account and the role id.
                userInfo.accountInfo = Data.RoleBaseData.Instance.ID.ToString();
                userInfo.roleId = Data.RoleBaseData.Instance.ID.ToString();
                userInfo.roleName = Data.RoleBaseData.Instance.name;
                // The selected server ID is cast to int because the server list is looked up by
                // int and the id is sent as a string.
                int serverId = (int)UILogic.UIManager.Instance.ServerListUI.CurSelectServerID;
                userInfo.serverId = serverId.ToString();
                Config.ServerListInfo serverInfo = Config.ConfigManager.Instance.ServerListConfig.GetInfo(serverId);
                // If the server list has no entry for this id, the id's digits serve as the server
                // name.
                if (serverInfo != null)
                {
                    userInfo.serverName = serverInfo.Name;
                }
                else
                {
                    userInfo.serverName = serverId.ToString();
                }

                Plugin.ChatProxy.Instance.Login(userInfo);
            }
        }
    }
}
