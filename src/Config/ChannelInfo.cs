/*
 * Holds per-channel settings: two channel names, three service URLs and a phone string, all plain
 * strings.
 */
using Common;
using UnityEngine;
using LitJson;

namespace Config
{
    public class ChannelInfo
    {
        public string ChannelName;
        public string SubChannelName;
        public string UploadUrl;
        public string ServerListUrl;
        public string PayCallbackUrl;
        public string CustomerPhone;
    }
}
