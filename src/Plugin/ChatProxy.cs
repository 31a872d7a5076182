using UnityEngine;
using Common;

namespace Plugin
{
    /// <summary>
    /// Proxy of the KK voice chat SDK. The chat login needs a token the game server hands out
    /// (CSGetKKToken); with the token and the role the SDK is logged in. Like PushMsgProxy, every
    /// call does nothing until Init has run, and PluginManager runs Init only when
    /// AppDefine.OpenVoiceChat is on.
    /// </summary>
    public class ChatProxy : Singleton<ChatProxy>
    {
        private bool m_isInit = false;
        private string m_token = string.Empty;

        public ChatProxy() : base()
        {
        }

        /// <summary>
        /// True once the server has given a chat token.
        /// </summary>
        public bool IsGotToken
        {
            get
            {
                return !string.IsNullOrEmpty(m_token);
            }
        }

        public void Init()
        {
            m_isInit = true;
            CallAndroidMethod.CallMethod("ChatInit");
        }

        /// <summary>
        /// Asks the game server for a chat token for this device; the answer comes back through
        /// SCGetKKTokenBack to OnGetTokenBack.
        /// </summary>
        public void GetToken()
        {
            if (m_isInit)
            {
                Singleton<Network.NetworkClient>.Instance.SendMsgGetKKToken(SystemInfo.deviceUniqueIdentifier);
            }
        }

        public void OnGetTokenBack(string token)
        {
            if (m_isInit)
            {
                m_token = token;
            }
        }

        /// <summary>
        /// Logs the role into the chat SDK with the token.
        /// </summary>
        public void Login(GameUserInfo userInfo)
        {
            if (m_isInit && IsGotToken)
            {
                string jsonUser = LitJson.JsonMapper.ToJson(userInfo);
                CallAndroidMethod.CallMethod("ChatLogin", m_token, jsonUser);
            }
        }

        public void Logout()
        {
            if (m_isInit)
            {
                CallAndroidMethod.CallMethod("ChatLogout");
            }
        }

        public void AddFriend(string roleID)
        {
            if (m_isInit)
            {
                CallAndroidMethod.CallMethod("ChatAddFriend", roleID);
            }
        }
    }
}
