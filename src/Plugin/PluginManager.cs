/*
 * Sets up the plugin proxies. Each is parented under this manager's transform, and the platform
 * proxy is always initialised first. Push messaging and voice chat follow only when their
 * AppDefine switches are on. Release does nothing.
 */
using UnityEngine;
using Common;

namespace Plugin
{
    public class PluginManager : Singleton<PluginManager>
    {
        public PluginManager()
            : base()
        {
        }

        public void Init()
        {
            Singleton<PlatformProxy>.SetParent(transform);
            Singleton<PushMsgProxy>.SetParent(transform);
            Singleton<ChatProxy>.SetParent(transform);

            Singleton<PlatformProxy>.Instance.Init();

            if (AppDefine.OpenPushMsg)
            {
                Singleton<PushMsgProxy>.Instance.Init();
            }

            if (AppDefine.OpenVoiceChat)
            {
                Singleton<ChatProxy>.Instance.Init();
            }
        }

        public void Release()
        {
            
        }
    }
}
