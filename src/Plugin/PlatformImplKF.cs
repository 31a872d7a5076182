/*
 * Connects the game to a native SDK whose callbacks use integer types 1 to 5 instead of string
 * names. Pay and role-sync requests are packed into JSON objects and sent as a single argument.
 * After a successful login, a loginFlag from GetData picks the path: a normal login goes straight
 * to LoginServer, while "switchUser" runs the OnSwitchUser coroutine. That coroutine resets
 * network, data, scripts, timers and UI, reloads the "game" scene and rebuilds the managers before
 * LoginServer sends the credentials. The class also reports exit dialog support and forwards the
 * user centre call.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Common;
using GameState;
using Config;
using LitJson;


namespace Plugin
{
    /// <summary>
    /// LoginServer fills this from GetData's userID, openID and token fields; LitJson writes it
    /// with these field names as keys.
    /// </summary>
    public class KFPlatformParam
    {
        public string UserID;

        public string OpenID;

        public string Token;
    }

    /// <summary>
    /// Every field is a string, so Pay converts the amount and product ID to text before filling
    /// it.
    /// </summary>
    public class KFPayData
    {
        public string amount;
        public string order;
        public string productID;
        public string productName;
        public string productNum;
        public string productDesc;
        public string extraInfo;
    }

    /// <summary>
    /// state holds createRole, enterGame or roleUpgrade, or stays empty for any other event type.
    /// </summary>
    public class KFSynchroData
    {
        public string state;
        public string roleID;
        public string roleName;
        public string roleLevel;
        public string serverID;
        public string serverName;
    }

    public class PlatformImplKF : PlatformInterface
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

        public override void Logout()
        {
            CallAndroidMethod.CallMethod("Logout");
        }

        /// <summary>
        /// Builds KFPayData with identical name and description: Gold 60 gives "60金币" for both, a
        /// card gives its Name for both, and any other item type leaves both empty. productNum is
        /// "1", order is a new Util.GetGUID value, and extraInfo carries role, server and product
        /// IDs as nested JSON text. The whole object goes to the native Pay as one JSON string.
        /// </summary>
        public override void Pay(PayItemType payItemType, uint productID, float amount)
        {
			int cur_selected_serverid = Singleton<UILogic.UIManager>.Instance.ServerListUI.CurSelectServerID;
			string productName = string.Empty;
			string productDesc = string.Empty;

			if (payItemType == PayItemType.Gold)
			{
				RechargeInfo item = Singleton<ConfigManager>.Instance.RechargeConfig.GetInfo(productID);
				productName = string.Format("{0}金币", item.Gold);
				productDesc = string.Format("{0}金币", item.Gold);
			}
			else if (payItemType == PayItemType.Card)
			{
				RechargeCardInfo item = Singleton<ConfigManager>.Instance.RechargeCardConfig.GetInfo(productID);
				productName = item.Name;
				productDesc = item.Name;
			}
			PayCallBackInfo payCallBackInfo = new PayCallBackInfo ();
			payCallBackInfo.role_id = Singleton<Data.RoleBaseData>.Instance.ID;
			payCallBackInfo.server_id = (uint)cur_selected_serverid;
			payCallBackInfo.product_id = productID;

			string jsonOrderInfo = LitJson.JsonMapper.ToJson(payCallBackInfo);

            KFPayData payData = new KFPayData();
            payData.amount = amount.ToString();
            payData.productID = productID.ToString();
            payData.productName = productName;
            payData.productNum = "1";
            payData.productDesc = productDesc;
            payData.order = Common.Util.GetGUID();
            payData.extraInfo = jsonOrderInfo;

            string payDataStr = LitJson.JsonMapper.ToJson(payData);
            CallAndroidMethod.CallMethod("Pay", payDataStr);
        }

        /// <summary>
        /// Maps the event to the state string the native side receives, then sends role ID, name,
        /// level and the selected server's ID and name. For a level-up on server 12, state is
        /// "roleUpgrade" and serverID "12".
        /// </summary>
        public override void SynchroRoleData(SynchroEvnetType eventType)
        {
            string state = string.Empty;
            switch (eventType)
            {
                case SynchroEvnetType.CreateRole:
                    state = "createRole";
                    break;
                case SynchroEvnetType.EnterGame:
                    state = "enterGame";
                    break;
                case SynchroEvnetType.RoleLevelUp:
                    state = "roleUpgrade";
                    break;
            }

            int curServerID = Common.Singleton<UILogic.UIManager>.Instance.ServerListUI.CurSelectServerID;
            // The selected server ID must have an entry in ServerListConfig, since its Name is
            // read directly.
            ServerListInfo serverInfo = Common.Singleton<Config.ConfigManager>.Instance.ServerListConfig.GetInfo(curServerID);


            KFSynchroData data = new KFSynchroData();
            data.state = state;
            data.roleID = Common.Singleton<Data.RoleBaseData>.Instance.ID.ToString();
            data.roleName = Common.Singleton<Data.RoleBaseData>.Instance.RoleName;
            data.roleLevel = Common.Singleton<Data.RoleBaseData>.Instance.Level.ToString();
            data.serverID = curServerID.ToString();
            data.serverName = serverInfo.Name;

            string jsonData = LitJson.JsonMapper.ToJson(data); 
            CallAndroidMethod.CallMethod("SynchroData", jsonData);
        }

        public override void Exit()
        {
            CallAndroidMethod.CallMethod("Exit");
        }

        public override bool ExitDlgSupported()
        {
            return true;
        }

        public override void UserCenter()
        {
            CallAndroidMethod.CallMethod("UserCenter");
        }

        /// <summary>
        /// callbackType is read as an integer. Following the switch, 1 is init, 2 login, 3 logout,
        /// 4 pay and 5 exit, and other values are ignored. data must be a JSON string for every
        /// type except pay.
        /// </summary>
        public void OnEventCallback(string jsonstr)
        {
            JsonData data = JsonMapper.ToObject(jsonstr);
            int callbackType = (int)data["callbackType"];

            int code = (int)data["code"];
            JsonData jsonData = data["data"];

            switch (callbackType)
            {
                case 1:
                    OnInitResult(code, (string)jsonData);
                    break;
                case 2:
                    OnLoginResult(code, (string)jsonData);
                    break;
                case 3:
                    OnLogout(code, (string)jsonData);
                    break;
                case 4:
                    OnPayCallback(code, jsonData);
                    break;
                case 5:
                    OnExitSDK(code, (string)jsonData);
                    break;
            }
        }

        /// <summary>
        /// Only -1 is logged as an init failure; SDK_INIT_END is sent for every code.
        /// </summary>
        void OnInitResult(int code, string msg)
        {
            if (code == -1)
            {
                Output.Error("Platform init fail!");
            }

            Singleton<Upload>.Instance.EventAnalytics(Common.EventType.SDK_INIT_END, string.Empty);
        }

        /// <summary>
        /// On code 0, shows the Wait popup and reads loginFlag from GetData. For "switchUser" it
        /// returns right after starting the coroutine, so LoginServer runs once, at the coroutine's
        /// end, after the scene is rebuilt; otherwise it logs in at once. Other codes do nothing.
        /// </summary>
        void OnLoginResult(int code, string msg)
        {
            if (code == 0)
            {
                Singleton<UILogic.PopupManager>.Instance.ShowPopup(UILogic.PopupType.Wait);

                string jsonStr = CallAndroidMethod.CallMethod<string>("GetData");
                JsonData jsonData = LitJson.JsonMapper.ToObject(jsonStr);
                string loginFlag = (string)jsonData["loginFlag"];

                if(loginFlag == "switchUser")
                {
                    StartCoroutine(OnSwitchUser());
                    return;
                }

                LoginServer();
            }
        }

        void OnLogout(int code, string msg)
        {
            if (code == 0)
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
        /// Only code 0 moves the game into the Exit state.
        /// </summary>
        void OnExitSDK(int code, string msg)
        {
            if (code == 0)
            {
                Singleton<GameState.GameStateManager>.Instance.ChangeGameState(StateType.Exit);
            }
        }

        /// <summary>
        /// Tears down and rebuilds the session across several frames. Each try block logs its
        /// exception and carries on, so a failure during teardown still leads to the scene reload
        /// and the login.
        /// </summary>
        IEnumerator OnSwitchUser()
        {
            try
            {
                // Reconnecting first gives LoginServer a fresh connection to send on.
                Singleton<Network.NetworkClient>.Instance.DisConnect();
                Singleton<Network.NetworkClient>.Instance.Connect();

                Singleton<Data.GameData>.Instance.ClearAllUserData();
                Singleton<Data.GameData>.Instance.StopAllCountdown();

                Singleton<LuaScript.LogicScriptManager>.Instance.Reset();
                Singleton<LuaScript.LuaEventManager>.Instance.ClearData();

                Singleton<Common.TimerManager>.Instance.ClearData();

                UILogic.UIRootScript.Instance.DestroyAllUI();
            }
            catch(System.Exception e)
            {
                Output.Exception(e);
            }

            yield return null;

            // LoadLevel takes effect at the end of the current frame, so the following yield lets
            // the new "game" scene exist before the managers are initialised against it.
            Application.LoadLevel("game");
            yield return null;

            try
            {
                // UI and popups are created first, then sound switches to the login music, and
                // game data and Lua logic are initialised last.
                Singleton<UILogic.UIManager>.Instance.Init();
                Singleton<UILogic.UIManager>.Instance.FirstBatchCreate();

                Singleton<UILogic.PopupManager>.Instance.Init();
                Singleton<UILogic.PopupManager>.Instance.FirstBatchCreate();

                Singleton<Common.SoundManager>.Instance.Init();
                Singleton<Common.SoundManager>.Instance.SwitchBKMusic(Common.EBKMusicType.LoginBKMusic);

                Singleton<Data.GameData>.Instance.Init();
                Singleton<LuaScript.LogicScriptManager>.Instance.Init();
            }
            catch(System.Exception e)
            {
                Output.Exception(e);
            }

            yield return null;
            LoginServer();
        }

        /// <summary>
        /// Reads userID, openID and token from the native GetData JSON and sends them as
        /// KFPlatformParam JSON with "1000007". It is reached from both the normal and the
        /// switch-user login paths.
        /// </summary>
        void LoginServer()
        {
            string jsonStr = CallAndroidMethod.CallMethod<string>("GetData");
            JsonData jsonData = LitJson.JsonMapper.ToObject(jsonStr);
            string userID = (string)jsonData["userID"];
            string openID = (string)jsonData["openID"];
            string token = (string)jsonData["token"];

            KFPlatformParam platformParam = new KFPlatformParam();
            platformParam.UserID = userID;
            platformParam.OpenID = openID;
            platformParam.Token = token;

            string jsonStrParam = LitJson.JsonMapper.ToJson(platformParam);
            Singleton<Network.NetworkClient>.Instance.SendMsgLoginBySDK("1000007", jsonStrParam);
        }
    }
}
