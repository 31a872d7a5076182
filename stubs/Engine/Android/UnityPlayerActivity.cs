// Stands in for the game's Android activity (com.unity3d.player.UnityPlayer's currentActivity) and the
// services it wraps: the channel SDK (Quick SDK: sign-in, pay, role sync, exit, user center, tool
// bar), device info (IMEI, IMSI, free storage) and push. Sign-in answers through UnitySendMessage to
// the "PlatformImpl" object as the SDK does, for the account set in the environment (GAME_SDK_USER,
// GAME_SDK_TOKEN, GAME_SDK_CHANNEL); pay always answers unpaid unless a test sets PayCode.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Android
{
	public class UnityPlayerActivity
	{
		public const int CallbackInit = 1;
		public const int CallbackLogin = 2;
		public const int CallbackLogout = 3;
		public const int CallbackPay = 4;
		public const int CallbackExit = 5;

		/// <summary>
		/// Code of the pay callback: a failure (unpaid) unless a test's own call sets 0.
		/// </summary>
		public static int PayCode = 1;

		/// <summary>
		/// The order and the role JSON of the last pay call, as the SDK received them.
		/// </summary>
		public static string LastPayOrder;
		public static string LastPayRole;

		private static UnityPlayerActivity s_current = new UnityPlayerActivity();

		public static UnityPlayerActivity Current
		{
			get { return s_current; }
		}

		private static string Setting(string name, string defaultValue)
		{
			string value = Environment.GetEnvironmentVariable(name);
			return string.IsNullOrEmpty(value) ? defaultValue : value;
		}

		/// <summary>
		/// The SDK's answer: {"callbackType":N,"code":C,"data":"..."} to PlatformImpl.OnEventCallback.
		/// </summary>
		private static void Callback(int callbackType, int code, string data)
		{
			string json = string.Format("{{\"callbackType\":{0},\"code\":{1},\"data\":\"{2}\"}}", callbackType, code, data);
			UnityPlayer.UnitySendMessage("PlatformImpl", "OnEventCallback", json);
		}

		// channel SDK
		public void Init()
		{
			Callback(CallbackInit, 0, "init success");
		}

		public void Login()
		{
			Callback(CallbackLogin, 0, "login success");
		}

		public void Logout()
		{
			Callback(CallbackLogout, 0, "logout success");
		}

		/// <summary>
		/// The signed-in account: {"userID","token","channelType"}.
		/// </summary>
		public string GetData()
		{
			string user = Setting("GAME_SDK_USER", "player1");
			string token = Setting("GAME_SDK_TOKEN", "token-" + user);
			string channel = Setting("GAME_SDK_CHANNEL", "1");
			return string.Format("{{\"userID\":\"{0}\",\"token\":\"{1}\",\"channelType\":\"{2}\"}}", user, token, channel);
		}

		public void Pay(string order, string extra)
		{
			LastPayOrder = order;
			LastPayRole = extra;
			Callback(CallbackPay, PayCode, PayCode == 0 ? "pay success" : "pay failed");
		}

		public void SynchroData(bool isCreateRole, string roleJson)
		{
		}

		public void Exit()
		{
			Callback(CallbackExit, 0, "exit");
		}

		public bool ExitDlgSupported()
		{
			return false;
		}

		public void UserCenter()
		{
		}

		public bool UserCenterSupported()
		{
			return false;
		}

		public void ShowToolBar()
		{
		}

		public void HideToolBar()
		{
		}

		// device info
		public string GetIMEI()
		{
			return "000000000000000";
		}

		public string GetIMSI()
		{
			return "000000000000000";
		}

		public long GetAvailableInternalMemorySize()
		{
			return 8L * 1024 * 1024 * 1024;
		}

		public long GetAvailableExternalMemorySize()
		{
			return 8L * 1024 * 1024 * 1024;
		}

		// push
		public void SetPushAccessID(long accessID)
		{
		}

		public void SetPushAccessKey(string accessKey)
		{
		}

		public void StartPush()
		{
		}

		public void StopPush()
		{
		}

		public void SetPushAlias(string alias)
		{
		}

		public void DelectePushAlias(string alias)
		{
		}

		public void SetPushTags(string tags)
		{
		}

		public void DeletePushTags(string tags)
		{
		}

		public string GetPushToken()
		{
			return string.Empty;
		}
	}

	/// <summary>
	/// com.unity3d.player.UnityPlayer.UnitySendMessage: the message reaches the named object on the
	/// next frame, as Unity delivers messages sent from Java.
	/// </summary>
	public class UnityPlayer : MonoBehaviour
	{
		private static UnityPlayer s_instance;
		private static List<string[]> s_messages = new List<string[]>();

		public static void UnitySendMessage(string gameObjectName, string methodName, string message)
		{
			s_messages.Add(new string[] { gameObjectName, methodName, message });
			if (s_instance == null)
			{
				GameObject go = new GameObject("UnityPlayer");
				UnityEngine.Object.DontDestroyOnLoad(go);
				s_instance = go.AddComponent<UnityPlayer>();
			}
		}

		private void Update()
		{
			string[][] messages = s_messages.ToArray();
			s_messages.Clear();
			foreach (string[] m in messages)
			{
				GameObject go = GameObject.Find(m[0]);
				if (go != null)
				{
					go.SendMessage(m[1], m[2]);
				}
			}
		}
	}
}
