/*
 * Drives a channel through the UCGameSdk wrapper rather than CallAndroidMethod, with its settings
 * taken from UCConfig. Results return to OnEventCallback keyed by string callbackType names. A
 * successful init creates the floating button, and a successful login shows it and sends the
 * session id to the game server. An exit result of -702 removes the button and exits the game.
 */
using Common;
using UnityEngine;
using Config;
using Data;
using UILogic;
using GameState;

namespace Plugin
{
    /// <summary>
    /// Serialized to a single sid key as the body of the login request.
    /// </summary>
    public class UClatformParam
    {
        /// <summary>
        /// SID 用于游戏验证 不是实时验证请使用服务器发起验证
        /// </summary>
		public string sid;
    }

	public class PlatformImplUC : PlatformInterface
	{
		public PlatformImplUC()
		{
		}

		public override void Init()
		{
            Singleton<Upload>.Instance.EventAnalytics(Common.EventType.SDK_INIT_START, string.Empty);
            // Sets the log level, orientation and login UI switch before initSDK.
            UCGameSdk.setLogLevel(UCConfig.LogLevel);
			UCGameSdk.setOrientation(UCConfig.Orientation);
			UCGameSdk.setLoginUISwitch(UCConfig.LoginUISwitch);
			int serverID = 0; // 此参数仅作GameState回传用。
			string serverName = "GameServer"; // 此参数仅作GameState回传用。
            UCGameSdk.initSDK(UCConfig.DebugMode, UCConfig.LogLevel, UCConfig.CPID, UCConfig.GameID, serverID, serverName, UCConfig.EnablePayHistory, UCConfig.EnableLogout);
		}

		public override void Login()
		{
            Singleton<Upload>.Instance.EventAnalytics(Common.EventType.LOGIN_START, string.Empty);
            UCGameSdk.login(false, string.Empty);
		}

		public override void Logout()
		{
			UCGameSdk.logout();
		}

        /// <summary>
        /// Sends the amount with the role id, name and level, plus a JSON callbackInfo holding the
        /// role, selected server and product ids. The notify URI is passed empty.
        /// </summary>
        public override void Pay(PayItemType payItemType, uint productID, float amount)
		{
            int _servrID = Singleton<UIManager>.Instance.ServerListUI.CurSelectServerID;
            string roleID = RoleBaseData.Instance.ID.ToString();
            string roleName = RoleBaseData.Instance.RoleName;
            string grade = RoleBaseData.Instance.Level.ToString();
            PayCallBackInfo callBackData = new PayCallBackInfo();
            callBackData.role_id = RoleBaseData.Instance.ID;
            // The selected server id is an int here and is cast to uint for the callback JSON.
            callBackData.server_id = (uint)_servrID;
            callBackData.product_id = productID;
			string callbackInfo = LitJson.JsonMapper.ToJson(callBackData);
            string notyfyURI = string.Empty;
			UCGameSdk.pay(false, amount, 0, roleID, roleName, grade, callbackInfo, notyfyURI);
        }

        /// <summary>
        /// Ignores the event type. Every call notifies the zone using the selected server's
        /// configured name, then submits the role under "loginGameRole".
        /// </summary>
        public override void SynchroRoleData(SynchroEvnetType eventType)
		{
            string roleID = RoleBaseData.Instance.ID.ToString();
            string roleName = RoleBaseData.Instance.RoleName;
            string roleLv = RoleBaseData.Instance.Level.ToString();
            int _serverID = Singleton<UIManager>.Instance.ServerListUI.CurSelectServerID;
            ServerListInfo serverInfo = Singleton<ConfigManager>.Instance.ServerListConfig.GetInfo(_serverID);

            UCGameSdk.notifyZone(serverInfo.Name, roleID, roleName);
			
			// Builds a JsonData object key by key, so the keys are roleId, roleName, roleLevel,
			// zoneId and zoneName, all holding strings.
			LitJson.JsonData json = new LitJson.JsonData();
			json["roleId"] = roleID;
            json["roleName"] = roleName;
            json["roleLevel"] = roleLv;
            json["zoneId"] = _serverID.ToString();
			json["zoneName"] = serverInfo.Name;
			UCGameSdk.submitExtendData("loginGameRole", json.ToJson());
		}

		public override void Exit()
		{
			UCGameSdk.exitSDK();
		}

        /// <summary>
        /// 接收到SDK中的事件回调
        /// </summary>
        public void OnEventCallback(string jsonstr)
        {
            // callbackType is a string here, and unmatched names are ignored. Pay receives the raw
            // JsonData, while the other handlers get data cast to a string.
            LitJson.JsonData jsonData = LitJson.JsonMapper.ToObject(jsonstr);
            string evenType = (string)jsonData["callbackType"];
            int code = (int)jsonData["code"];
            LitJson.JsonData data = jsonData["data"];
            switch (evenType)
			{
                case "InitSDK":
                    OnInitResult(code, (string)data);
					break;

                case "Login":
                    OnLoginResult(code, (string)data);
					break;

                case "Logout":
                    OnLogout(code, (string)data);
					break;

                case "Pay":
                    OnPayCallback(code, data);
					break;

                case "ExitSDK":
                    OnExitSDK(code, (string)data);
					break;
			}
        }

        /// <summary>
        /// Creates the floating button only after a successful init. SDK_INIT_END is reported
        /// either way.
        /// </summary>
        private void OnInitResult(int code, string msg)
        {
            if (code == 0)
            {
                UCGameSdk.createFloatButton();
            }
            else
            {
                Output.Error("Platform init fail!");
            }
            Singleton<Upload>.Instance.EventAnalytics(Common.EventType.SDK_INIT_END, string.Empty);
        }

        /// <summary>
        /// On code 0 this shows the floating button at (100, 50), reads the session id with getSid
        /// and sends it with "1000002". No Wait popup is shown on this path.
        /// </summary>
        private void OnLoginResult(int code, string msg)
        {
            if (code == 0)
            {
                UCGameSdk.showFloatButton(100, 50, true);
                string sid = UCGameSdk.getSid();
                UClatformParam ucPlatformParam = new UClatformParam();
                ucPlatformParam.sid = sid;
                string jsonstr = LitJson.JsonMapper.ToJson(ucPlatformParam);
                Singleton<Network.NetworkClient>.Instance.SendMsgLoginBySDK("1000002", jsonstr);
            }
        }

        private void OnLogout(int code, string msg)
        {
            if (code == 0)
            {
                Singleton<GameStateManager>.Instance.ChangeGameState(StateType.Logout);
            }
        }

        private void OnPayCallback(int code, LitJson.JsonData jsonOrder)
        {
            Singleton<PopupManager>.Instance.HidePopup(PopupType.Wait);
        }

        /// <summary>
        /// Acts only on code -702: it destroys the floating button, then moves the game to
        /// StateType.Exit. Any other exit result is ignored.
        /// </summary>
        private void OnExitSDK(int code, string msg)
        {
            if (code == -702)
            {
                UCGameSdk.destroyFloatButton();
                Singleton<GameStateManager>.Instance.ChangeGameState(StateType.Exit);
            }
        }
	}

}
