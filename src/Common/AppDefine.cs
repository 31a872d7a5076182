/*
 * Holds global application settings as public static fields, not constants, so any code can change
 * them at runtime: version identifiers, frame rate, minimum screen size, feature switches, memory
 * thresholds, heartbeat timing and storage paths. The path fields are built from Unity's
 * persistent data and streaming assets directories by static initializers, so each is computed
 * once, before the class is first used.
 */
using UnityEngine;

namespace Common
{
    /// <summary>
    /// 应用程序常量名
    /// </summary>
    public static class AppDefine
    {
        // General
        /// <summary>
        /// 客户端版本ID。
        /// </summary>
        public static int CLIENT_VERSION_ID = 4000000;	/// 应用程序版本ID，规则：0.0.0.000，版本号/策划数值改变/程序改变，该公式可以用来判断最新版本。
        /// <summary>
        /// 应用程序版本号，该版本号与服务全要求匹配，客户端版本号大于等于服务器版本才能登录游戏。
        /// </summary>
        public static string CLIENT_VERSION = "0.4.0";		/// 应用程序版本号，该版本号与服务全要求匹配，客户端版本号大于等于服务器版本才能登录游戏。
        public static string MAJOR_VERSION = "0.4";				/// (先主路径)主线版本
        public static int FrameRate = 30;									/// 应用程序桢速度。
        public static int ScreenMinWidth = 400;						/// 标准屏幕宽，判断屏幕大小，设置摄像头大小，控制界面比例。比如苹果手机的宽度。
        public static int ScreenMinHeight = 400;					/// 标准屏幕高，同上。
        public static float ClearMemoryInterval = 60;             /// 清理内存的时间间隔。
        // Role
        public static bool ResourcesExtract = true;	/// 更新包读取的位置是否是Android的解压缩路径。
        public static bool ResourcesUpdate = true;
        public static bool OpenPay = true;							/// 支付功能开关
        public static bool OpenPushMsg = true;           /// 推送消息功能开关
        public static bool OpenVoiceChat = false;           /// 语音聊天功能开关
        public static bool OpenChackDevice = true;
        public static bool ShowFPS = false;									/// 是否显示FPS
        public static long LowMemoryWarning = 50000000;	/// 低内存内存余量警告。
        public static long StartCacheMemory = 100000000;   /// 低于此值，开始缓存常用资源到内存。
        /// <summary>
        /// Evaluates to 180.
        /// </summary>
        public static float HeartbeatInterval = 60 * 3;

        /// <summary>
        /// Directory paths here end in a slash, so a relative name can be appended without adding a
        /// separator.
        /// </summary>
        public static string RootPath = string.Format("{0}/", Application.persistentDataPath);	// 应用程序存储常用目录。 
        /// <summary>
        /// This is a StreamingAssets folder under the persistent data path, separate from Unity's
        /// own streamingAssetsPath used below.
        /// </summary>
        public static string DownLoadPath = string.Format("{0}/StreamingAssets/", Application.persistentDataPath);	// 应用程序资源更新目录。
        public static string BasicConfigPath = "basics/configs/";		/// 基础配置目录，主要用于加载多行文本的配置文件等。

        public static string LogFielName = string.Format ("{0}/log.txt", Application.persistentDataPath);	// 日志文件目录。

        public static string StreamingAssetsPath = string.Format("{0}/", Application.streamingAssetsPath);	// 应用程序常用目录。
    }
}
