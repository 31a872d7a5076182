/*
 * Declares string callback types, status codes and a login parameter type, plus a platform class
 * that forwards Init, Login and Exit to the native SDK. Callbacks come in as JSON at
 * OnEventCallback and are routed by callbackType. A successful login shows the Wait popup, reads
 * AccessToken and Ssoid from GetData and sends them to the game server. Logout and Exit change
 * game state directly, and the callbacks can do so again on success.
 */
using UnityEngine;
using Common;
using GameState;
using Config;
using LitJson;

namespace Plugin
{
    /// <summary>
    /// Matched against callbackType; SetRoleData has no case in the switch, so such callbacks are
    /// ignored.
    /// </summary>
    public class OppoEventCallbackType
    {
        public const string InitSDK   = "InitSDK";
        public const string Login    = "Login";
        public const string Logout   = "Logout";
        public const string Pay      = "Pay";
        public const string SetRoleData = "SetRoleData";
        public const string ExitSDK      = "ExitSDK";
    }

    /// <summary>
    /// Only SUCCESS and FAIL are compared in the handlers below.
    /// </summary>
    public class OppoStatusCode
    {
        public const int SUCCESS = 0;
        public const int FAIL    = -1;
        public const int PAY_RESULT_QUERY_TIMEOUT = -100;
    }

    /// <summary>
    /// Filled from GetData's AccessToken and Ssoid and serialized by LitJson with these field names
    /// as keys.
    /// </summary>
    public class OppoPlatformParam
    {
        public string AccessToken;
        public string Ssoid;
    }

    public class PlatformImplOppo : PlatformInterface
    {

        public override void Init()
        {
            Singleton<Upload>.Instance.EventAnalytics(Common.EventType.SDK_INIT_START, string.Empty);
            CallAndroidMethod.CallMethod("Init");
        }

        public override void Login()
        {
            Singleton<Upload>.Instance.EventAnalytics(Common.EventType.LOGIN_START, string.Empty);
            CallAndroidMethod.CallMethod("Login");
        }

        /// <summary>
        /// Moves to the Logout state locally without calling the native side.
        /// </summary>
        public override void Logout()
        {
            Singleton<GameState.GameStateManager>.Instance.ChangeGameState(StateType.Logout);
        }

        public override void Pay(PayItemType payItemType, uint productID, float amount)
        {
        }

        public override void SynchroRoleData(SynchroEvnetType eventType)
        {
        }

        /// <summary>
        /// Enters Exit right after the native call rather than waiting for the ExitSDK callback.
        /// </summary>
        public override void Exit()
        {
            CallAndroidMethod.CallMethod("Exit");
            Singleton<GameState.GameStateManager>.Instance.ChangeGameState(StateType.Exit);
        }

        /// <summary>
        /// Expects a string callbackType, an integer code and data holding a JSON string for every
        /// type but Pay; unknown types fall through and are ignored.
        /// </summary>
        public void OnEventCallback(string jsonstr)
        {
            JsonData data = LitJson.JsonMapper.ToObject(jsonstr);
            string callbackType = (string)data["callbackType"];

            int code = (int)data["code"];
            JsonData jsonData = data["data"];
            Debug.Log(" jsonstr ---");
            switch (callbackType)
            {
                case OppoEventCallbackType.InitSDK:
                    OnInitResult (code, (string)jsonData);
                    break;
                case OppoEventCallbackType.Login:
                    OnLoginResult (code, (string)jsonData);
                    break;
                case OppoEventCallbackType.Logout:
                    OnLogout (code, (string)jsonData);
                    break;
                case OppoEventCallbackType.Pay:
                    OnPayCallback (code, jsonData);
                    break;
                case OppoEventCallbackType.ExitSDK:
                    OnExitSDK (code, (string)jsonData);
                    break;
            }
        }

		/// <summary>
		/// Logs only FAIL; SDK_INIT_END is recorded for every code, so the analytics pair always
		/// closes.
		/// </summary>
		void OnInitResult(int code, string msg)
		{
			if (code == OppoStatusCode.FAIL)
			{
				Output.Error("Platform init fail!");
			}

			Singleton<Upload>.Instance.EventAnalytics(Common.EventType.SDK_INIT_END, string.Empty);

		}

		/// <summary>
		/// On success, shows the Wait popup, reads AccessToken and Ssoid from the native GetData
		/// JSON, and sends them as platform parameter JSON with the fixed string "10000103". Other
		/// codes do nothing.
		/// </summary>
		void OnLoginResult(int code, string msg)
		{
			if (code == OppoStatusCode.SUCCESS)
			{
				Singleton<UILogic.PopupManager>.Instance.ShowPopup (UILogic.PopupType.Wait);

				//请求服务器登录
				string jsonStr = CallAndroidMethod.CallMethod<string>("GetData");
				JsonData jsonData = LitJson.JsonMapper.ToObject(jsonStr);
				string accessToken = (string)jsonData["AccessToken"];
            
				string ssoid = (string)jsonData["Ssoid"];
            
				OppoPlatformParam platformParam = new OppoPlatformParam();
				platformParam.AccessToken = accessToken;
				platformParam.Ssoid = ssoid;
            
				string jsonStrParam = LitJson.JsonMapper.ToJson (platformParam);
				Singleton<Network.NetworkClient>.Instance.SendMsgLoginBySDK("10000103", jsonStrParam);
			}
		}

		void OnLogout(int code, string msg)
		{
			if(code == OppoStatusCode.SUCCESS)
			{
				Singleton<GameState.GameStateManager>.Instance.ChangeGameState(StateType.Logout);
			}
		}

		/// <summary>
		/// Hides the Wait popup for any code.
		/// </summary>
		void OnPayCallback(int code, JsonData jsonOrder)
		{
			Singleton<UILogic.PopupManager>.Instance.HidePopup(UILogic.PopupType.Wait);
		}

		/// <summary>
		/// Only SUCCESS moves the game into the Exit state.
		/// </summary>
		void OnExitSDK(int code, string msg)
		{
			if(code == OppoStatusCode.SUCCESS)
			{
				Singleton<GameState.GameStateManager>.Instance.ChangeGameState(StateType.Exit);
			}
		}
    }
}
