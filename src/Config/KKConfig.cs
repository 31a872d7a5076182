/*
 * Holds an app ID and three switches, all false until set.
 */
using UnityEngine;
using Config;
using Common;

namespace Config
{
    public class KKConfig
    {
        public string AppID;
        public bool IsDebug;
        public bool NeedFriendAddon;
        public bool NeedGroupAddon;
    }
}
