/*
 * Connects the game to an Android-side SDK for init, login and exit. Payment skips the SDK: the
 * game server is asked for a recharge using the player id from GetData. Results arrive at
 * OnEventCallback keyed by string callbackType. Logout and Exit change the game state themselves.
 */
using Common;
using UnityEngine;
using UILogic;
using GameState;

namespace Plugin
{
	/// <summary>
	/// These string values are the same names OnEventCallback switches on.
	/// </summary>
	public class VivoEventCallbackType
	{
		public const string InitSDK = "InitSDK";
		public const string Login = "Login";
		public const string Logout = "Logout";
		public const string Pay = "Pay";
		public const string SetRoleData = "SetRoleData";
		public const string ExitSDK = "ExitSDK";
	}

	/// <summary>
	/// OnInitResult logs an error for -1, and OnLoginResult goes on only for 0.
	/// </summary>
	public class VivoStatusCode
	{
		public const int SUCCESS = 0;
		public const int FAIL = -1;
		public const int PAY_RESULT_QUERY_TIMEOUT = -100;
	}

	public class VivoPlatformParam
	{
		public string AuthToken;
		public string OpenId;
		public string PlayerName;
	}

	public class PlatformImplVivo : PlatformInterface
	{
		public PlatformImplVivo()
		{
		}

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
        /// Changes the game state directly, without calling the Android side.
        /// </summary>
        public override void Logout()
        {
            Singleton<GameStateManager>.Instance.ChangeGameState(StateType.Logout);
        }

        /// <summary>
        /// Reads PlayerId from GetData and sends a recharge request to the game server with the
        /// product id and "1000004". The amount and item type are not used.
        /// </summary>
        public override void Pay(PayItemType payItemType, uint productID, float amount)
		{
			string content = CallAndroidMethod.CallMethod<string>("GetData");
			LitJson.JsonData data = LitJson.JsonMapper.ToObject(content);
            string playerId = (string)data["PlayerId"];
			Network.NetworkClient.Instance.SendMsgRecharge(productID, "1000004", playerId);
        }

        public override void SynchroRoleData(SynchroEvnetType eventType)
		{
            return;
		}

		/// <summary>
		/// Asks the Android side to exit, then changes state at once without waiting for an exit
		/// result.
		/// </summary>
		public override void Exit()
		{
            CallAndroidMethod.CallMethod("Exit");
            Singleton<GameStateManager>.Instance.ChangeGameState(StateType.Exit);
		}

        /// <summary>
        /// 接收到SDK中的事件回调
        /// </summary>
        public void OnEventCallback(string jsonstr)
        {
            // callbackType is a string, and each matched case returns from the method. Pay
            // receives the raw JsonData. Unmatched names reach the end of the method with no
            // action.
            LitJson.JsonData jsonData = LitJson.JsonMapper.ToObject(jsonstr);
			string luaMethod = (string)jsonData["callbackType"];
            int code = (int)jsonData["code"];
            LitJson.JsonData data = jsonData["data"];
			Debug.Log(" jsonstr ---");

            switch (luaMethod)
			{
				case "InitSDK":
				{
					OnInitResult(code, (string)data);
					return;
				}
				case "Login":
				{
					OnLoginResult(code, (string)data);
					return;
				}
				case "Logout":
				{
					OnLogout(code, (string)data);
					return;
				}
				case "Pay":
				{
					OnPayCallback(code, data);
					return;
				}
				case "ExitSDK":
				{
					OnExitSDK(code, (string)data);
					return;
				}
			}
        }

        /// <summary>
        /// Logs an error on -1 but reports SDK_INIT_END for every code.
        /// </summary>
        private void OnInitResult(int code, string msg)
        {
            if (code == -1)
            {
                Output.Error("Platform init fail!");
            }
            Singleton<Upload>.Instance.EventAnalytics(Common.EventType.SDK_INIT_END, string.Empty);
        }

		/// <summary>
		/// On code 0 this shows Wait, reads AuthToken, OpenId and PlayerName from GetData, and
		/// sends them under the same keys with "10000102".
		/// </summary>
		private void OnLoginResult(int code, string msg)
		{
			if (code == 0)
			{
                Singleton<PopupManager>.Instance.ShowPopup(PopupType.Wait);
				string content = CallAndroidMethod.CallMethod<string>("GetData");
				LitJson.JsonData data = LitJson.JsonMapper.ToObject(content);
				string authToken = (string)data["AuthToken"];
				string openId = (string)data["OpenId"];
				string playerName = (string)data["PlayerName"];
				VivoPlatformParam vivoPlatformParam = new VivoPlatformParam();
				vivoPlatformParam.AuthToken = authToken;
				vivoPlatformParam.OpenId = openId;
				vivoPlatformParam.PlayerName = playerName;
				string jsonstr = LitJson.JsonMapper.ToJson(vivoPlatformParam);
				Singleton<Network.NetworkClient>.Instance.SendMsgLoginBySDK("10000102", jsonstr);
			}
		}

		private void OnLogout(int code, string msg)
		{
		}

        /// <summary>
        /// Hides Wait for any pay result.
        /// </summary>
        private void OnPayCallback(int code, LitJson.JsonData jsonOrder)
        {
            Singleton<PopupManager>.Instance.HidePopup(PopupType.Wait);
        }

		private void OnExitSDK(int code, string msg)
		{
		}
	}
}
