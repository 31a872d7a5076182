/*
 * Posts telemetry over HTTP to a base URL taken from the channel config. It sends a launch record,
 * named events, newbie-step events, device activation, free-text debug logs and every Error or
 * Exception log entry. Init must run first: it stores the channel names and base URL in static
 * fields that every request reads, then hooks the log callback and sends the launch record and
 * GAME_START. Each public method starts a coroutine on this singleton, and that coroutine builds a
 * WWWForm and yields on one WWW POST. The response is never read, so callers get no result back.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Config;
using Data;

namespace Common
{
    public class Upload : Singleton<Upload>
    {
        //渠道ID
        private static string m_channelName;
        //子渠道ID
        private static string m_subChannelName;
        //上传数据地址
        private static string m_url = null;

        public Upload()
        {

        }

        /// <summary>
        /// Order matters: the static fields are set before the log hook and the two uploads,
        /// because every request URL is m_url plus a suffix such as "/startAnalytics".
        /// </summary>
        public void Init()
        {
            ChannelInfo i = Singleton<ConfigManager>.Instance.ChannelConfig.GetInfo();
            m_channelName = i.ChannelName;
            m_subChannelName  = i.SubChannelName;
            m_url = i.UploadUrl;
            Application.RegisterLogCallback(LogCallback);
            StartAnalytics();
            EventAnalytics(Common.EventType.GAME_START);
        }

        private void LogCallback(string condition, string stackTree, LogType type)
        {
            // Only Error and Exception entries are uploaded. Each one starts its own coroutine, so
            // a burst of ten errors sends ten separate requests.
            if (type == LogType.Error || type == LogType.Exception)
            {
                StartCoroutine(UploadException(condition, stackTree, type));
            }
        }

        private IEnumerator UploadException(string condition, string stackTree, LogType type)
        {
            WWWForm form = new WWWForm();
            FillGameInfo(form);
            form.AddField("deviceid", SystemInfo.deviceUniqueIdentifier);
            form.AddField("condition", condition);
            form.AddField("stackTree", stackTree);
            WWW wwwReq = new WWW(m_url + "/crashlog", form);
            yield return wwwReq;
        }

        public void RemoteLog(string text)
        {
            StartCoroutine(UploadLog(text));
        }

        private IEnumerator UploadLog(string text)
        {
            WWWForm form = new WWWForm();
            FillGameInfo(form);
            form.AddField("deviceid", SystemInfo.deviceUniqueIdentifier);
            form.AddField("text", text);
            string url = m_url + "/debuglog";
            WWW wwwReq = new WWW(url, form);
            yield return wwwReq;
        }

        /// <summary>
        /// Always adds gameid 1000. The account field is left out while RoleName is null or empty,
        /// and roleid is left out while ID is 0, so before a role exists only gameid is sent.
        /// </summary>
        private void FillGameInfo(WWWForm wwwform)
        {
            wwwform.AddField("gameid", 1000);
            if (RoleBaseData.Instance.RoleName != null && RoleBaseData.Instance.RoleName.Length>0)
            {
                wwwform.AddField("account", RoleBaseData.Instance.RoleName);
            }
            if (RoleBaseData.Instance.ID != 0)
            {		
                wwwform.AddField("roleid", string.Empty + RoleBaseData.Instance.ID);
			}
        }

        //游戏启动
        public void StartAnalytics()
        {
            StartCoroutine(UploadStartAnalyticsData());
        }

        /// <summary>
        /// Resolution is sent as width*height, e.g. 1280*720. GPS, network type and carrier are
        /// always sent empty.
        /// </summary>
        private IEnumerator UploadStartAnalyticsData()
        {
            WWWForm form = new WWWForm();
            form.AddField("ChannelName", m_channelName);
            form.AddField("SubChannelName", m_subChannelName);
            form.AddField("DeviceId", SystemInfo.deviceUniqueIdentifier);
            form.AddField("DeviceModel", SystemInfo.deviceModel);
            form.AddField("DeviceOS", SystemInfo.operatingSystem);
            form.AddField("DeviceResolution", string.Format("{0}*{1}", Screen.width, Screen.height));
            form.AddField("GPSPosition", string.Empty);
            form.AddField("NetworkType", string.Empty);
            form.AddField("NetworkCarrier", string.Empty);
            // A null IMEI or IMSI is replaced by an empty string, so the field is always present.
            if (Util.GetIMEI() == null)
            {
                form.AddField("IMEI", string.Empty);
            }
            else
            {
                form.AddField("IMEI", Util.GetIMEI());
            }
            if (Util.GetIMSI() == null)
            {
                form.AddField("IMSI", string.Empty);
            }
            else
            {
                form.AddField("IMSI", Util.GetIMSI());
            }
            //是不是第一次进入游戏
            string IsFirstEnterTK = PlayerPrefs.GetString("IsFirstEnterTK");
            // PlayerPrefs.GetString returns an empty string for a missing key. The first launch
            // that finds no marker reports "true" and stores it, and a launch that finds the
            // stored marker reports "false".
            if (string.IsNullOrEmpty(IsFirstEnterTK))
            {
                form.AddField("IsFirstEnterTK", "true");
                PlayerPrefs.SetString("IsFirstEnterTK", "true");
            }
            else
            {
                form.AddField("IsFirstEnterTK", "false");
            }
            string url = m_url + "/startAnalytics";
            WWW wwwReq = new WWW(url, form);
            yield return wwwReq;
        }

        //设备激活
        public void DeviceEnable()
        {
            StartCoroutine(UploadDeviceEnableData());
        }

        /// <summary>
        /// Sends only the device id, with no channel names, unlike the other analytics uploads.
        /// </summary>
        private IEnumerator UploadDeviceEnableData()
        {
            WWWForm form = new WWWForm();
            form.AddField("DeviceId", SystemInfo.deviceUniqueIdentifier);
            string url = m_url + "/deviceEnable";
            WWW wwwReq = new WWW(url, form);
            yield return wwwReq;
        }

        //事件类行为
        public void EventAnalytics(string typeId, string info = "")
        {
            StartCoroutine(UploadEventAnalyticsData(typeId, info));
        }

        /// <summary>
        /// Sends channel, device id, the event TypeId, Info (empty by default) and IMEI/IMSI, with
        /// the same null-to-empty handling as the launch record.
        /// </summary>
        private IEnumerator UploadEventAnalyticsData(string typeId, string info)
        {
            WWWForm form = new WWWForm();
            form.AddField("ChannelName", m_channelName);
            form.AddField("SubChannelName", m_subChannelName);
            form.AddField("DeviceId", SystemInfo.deviceUniqueIdentifier);
            form.AddField("TypeId", typeId);
            form.AddField("Info", info);
            if (Util.GetIMEI() == null)
            {
                form.AddField("IMEI", string.Empty);
            }
            else
            {
                form.AddField("IMEI", Util.GetIMEI());
            }
            if (Util.GetIMSI() == null)
            {
                form.AddField("IMSI", string.Empty);
            }
            else
            {
                form.AddField("IMSI", Util.GetIMSI());
            }
            string url = m_url + "/analyticsEvent";
            WWW wwwReq = new WWW(url, form);
            yield return wwwReq;
        }

        //新手事件
        public void NewbieEventAnalytics(string stepName)
        {
            //获取对话内容
            string newbieContent = string.Empty;
            // The dialog dictionary is checked first by exact key. The point list is scanned only
            // when stepName is absent there, and the first PointName match wins. A step with no
            // content in either source sends nothing.
            Dictionary<string, NewbieDlgInfo> dict = Singleton<ConfigManager>.Instance.NewbieDlgConfig.GetInfoDict();
            if (dict.ContainsKey(stepName))
            {
                newbieContent = dict[stepName].Content;
            }
            else
            {
                List<NewbiePointInfo> list = Singleton<ConfigManager>.Instance.NewbiePointConfig.GetInfoList();
                for (int i = 0; i < list.Count; i++)
                {
                    NewbiePointInfo pointInfo = list[i];
                    if (stepName == pointInfo.PointName)
                    {
                        newbieContent = pointInfo.Content;
                        break;
                    }
                }
            }

            if (newbieContent != string.Empty)
            {
                StartCoroutine(UploadNewbieEventAnalyticsData(stepName, newbieContent));
            }
        }

        private IEnumerator UploadNewbieEventAnalyticsData(string stepName, string newbieContent)
        {
            WWWForm form = new WWWForm();
            form.AddField("ChannelName", m_channelName);
            form.AddField("SubChannelName", m_subChannelName);
            form.AddField("DeviceId", SystemInfo.deviceUniqueIdentifier);
            // RoleId is always sent here, as "0" when no ID is set, unlike FillGameInfo, which
            // omits a zero ID.
            form.AddField("RoleId", string.Empty + RoleBaseData.Instance.ID);
            form.AddField("Step", stepName);
            form.AddField("NewbieContent", newbieContent);
            string url = m_url + "/analyticsNewbieEvent";
            WWW wwwReq = new WWW(url, form);
            yield return wwwReq;
        }

    }

}
