// Stands in for the UC (9game) Unity SDK: UCGameSdk, its sign-in and billing calls, and UCConfig, the
// game's settings for it. A plain stand-in: each call answers at once through the game's own callback, as
// the SDK does with UnitySendMessage to the "PlatformImpl" object's OnEventCallback
// ({"callbackType":"Login","code":0,"data":...}). Login succeeds for the account set in the environment
// (GAME_SDK_USER, default "player1"), whose session id getSid returns; pay always answers unpaid.
using System;
using UnityEngine;

public static class UCConfig
{
	public const bool DebugMode = false;
	public const int LogLevel = 2;
	public const int Orientation = 1;
	public const int LoginUISwitch = 0;
	public const int CPID = 0;
	public const int GameID = 0;
	public const bool EnablePayHistory = true;
	public const bool EnableLogout = true;
}

public static class UCGameSdk
{
	public const int SUCCESS = 0;
	public const int FAIL = -2;
	public const int PAY_USER_EXIT = -500;
	public const int SDK_EXIT = -702;

	static string s_sid = "";

	static string Setting(string name, string defaultValue)
	{
		string value = Environment.GetEnvironmentVariable(name);
		return string.IsNullOrEmpty(value) ? defaultValue : value;
	}

	static void Callback(string callbackType, int code, string dataJson)
	{
		string json = "{\"callbackType\":\"" + callbackType + "\",\"code\":" + code + ",\"data\":" + dataJson + "}";
		GameObject go = GameObject.Find("PlatformImpl");
		if (go != null)
		{
			go.SendMessage("OnEventCallback", json, SendMessageOptions.DontRequireReceiver);
		}
	}

	static string Quote(string text)
	{
		return "\"" + text.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
	}

	public static void setLogLevel(int logLevel)
	{
	}

	public static void setOrientation(int orientation)
	{
	}

	public static void setLoginUISwitch(int loginUISwitch)
	{
	}

	public static void initSDK(bool debugMode, int logLevel, int cpId, int gameId, int serverId, string serverName, bool enablePayHistory, bool enableLogout)
	{
		Callback("InitSDK", SUCCESS, Quote("init success"));
	}

	public static void login(bool enableGameAccount, string gameAccountTitle)
	{
		s_sid = Setting("GAME_SDK_USER", "player1");
		Callback("Login", SUCCESS, Quote("login success"));
	}

	public static void logout()
	{
		s_sid = "";
		Callback("Logout", SUCCESS, Quote("logout success"));
	}

	/// <summary>
	/// The session id of the signed-in account (empty when none).
	/// </summary>
	public static string getSid()
	{
		return s_sid;
	}

	/// <summary>
	/// A payment: always answered unpaid (the user left the pay screen without paying).
	/// </summary>
	public static void pay(bool allowContinuousPay, float amount, int serverId, string roleId, string roleName, string grade, string customInfo, string notifyUrl)
	{
		Callback("Pay", PAY_USER_EXIT, "{\"orderId\":\"\",\"orderAmount\":" + Quote(amount.ToString(System.Globalization.CultureInfo.InvariantCulture)) + "}");
	}

	public static void notifyZone(string zoneName, string roleId, string roleName)
	{
	}

	public static void submitExtendData(string type, string json)
	{
	}

	public static void exitSDK()
	{
		Callback("ExitSDK", SDK_EXIT, Quote("exit"));
	}

	public static void createFloatButton()
	{
	}

	public static void showFloatButton(float x, float y, bool visible)
	{
	}

	public static void destroyFloatButton()
	{
	}
}
