/*
 * Bridges the game's platform interface to a native Android SDK. Outgoing calls such as Init,
 * Login, Pay and SetRoleData go through CallAndroidMethod by method name. Results are taken as one
 * JSON string by OnEventCallback, which reads callbackType, code and data and routes them to a
 * private result handler. A successful login pulls the access token from the native GetData call
 * and forwards it to the game server. Logout and exit results move GameStateManager into the
 * matching state.
 */
using UnityEngine;
using Common;
using GameState;
using System.Security.Cryptography.X509Certificates;
using Config;
using Data;
using LitJson;

namespace Plugin
{
    public class PlatformImplHuawei : PlatformInterface
    {
        /// <summary>
        /// Records SDK_INIT_START before asking the native side to initialise; the matching
        /// SDK_INIT_END is sent from OnInitResult when the callback comes back.
        /// </summary>
        public override void Init()
        {
            Singleton<Upload>.Instance.EventAnalytics(Common.EventType.SDK_INIT_START, string.Empty);
            CallAndroidMethod.CallMethod("Init");
        }

        /// <summary>
        /// Only starts the native login; the server login request is sent later from OnLoginResult,
        /// and only after a success code.
        /// </summary>
        public override void Login()
        {
            Singleton<Upload>.Instance.EventAnalytics(Common.EventType.LOGIN_START, string.Empty);
            CallAndroidMethod.CallMethod("Login");
        }

        /// <summary>
        /// The game state is not changed here; it moves to Logout only when OnLogout receives a
        /// success code.
        /// </summary>
        public override void Logout()
        {
            CallAndroidMethod.CallMethod("Logout");
        }

        /// <summary>
        /// Builds the five string arguments for the native Pay call. Name and description come from
        /// the recharge config for the item type; for any other type both stay empty. For a Gold
        /// item with Gold 60 and RMB 6, the name is "Gold60" and the description "6".
        /// amount.ToString follows the current culture, so 6.5 may be written with a comma in some
        /// locales.
        /// </summary>
        public override void Pay(PayItemType payItemType, uint productID, float amount)
        {
            string amountStr = amount.ToString();
            string productName = string.Empty;
            string productDesc = string.Empty;
            string orderID = Util.GetGUID();

            if (payItemType == PayItemType.Gold)
            {
                RechargeInfo item = Singleton<ConfigManager>.Instance.RechargeConfig.GetInfo(productID);
                productName = "Gold" + item.Gold;
                productDesc = item.RMB.ToString();
            }
            else if (payItemType == PayItemType.Card)
            {
                RechargeCardInfo item = Singleton<ConfigManager>.Instance.RechargeCardConfig.GetInfo(productID);
                productName = item.Name;
                productDesc = item.RMB.ToString();
            }
            // Role ID, selected server ID and product ID are serialized by LitJson into the last
            // argument, with the field names as JSON keys.
            PayCallBackInfo payCallBackInfo = new PayCallBackInfo();
            payCallBackInfo.role_id = Singleton<RoleBaseData>.Instance.ID;
            int serverID = Singleton<UILogic.UIManager>.Instance.ServerListUI.CurSelectServerID;
            payCallBackInfo.server_id = (uint)serverID;
            payCallBackInfo.product_id = productID;

            string jsonOrderInfo = LitJson.JsonMapper.ToJson(payCallBackInfo);
            CallAndroidMethod.CallMethod("Pay", amountStr, productName, productDesc, orderID, jsonOrderInfo);
        }

        /// <summary>
        /// Passes level, role name, the selected server's name and a fourth value to the native
        /// SetRoleData in that order. The server name is looked up in ServerListConfig by the
        /// server list UI's current selection, so that ID must have an entry.
        /// </summary>
        public override void SynchroRoleData(SynchroEvnetType eventType)
        {
            string roleName = Singleton<RoleBaseData>.Instance.RoleName;
            string roleLevel = Singleton<RoleBaseData>.Instance.Level.ToString ();
            string balance = Singleton<RoleBaseData>.Instance.ArmyName;
            int cur_selected_serverid = Singleton<UILogic.UIManager>.Instance.ServerListUI.CurSelectServerID;
            ServerListInfo item = Singleton<ConfigManager>.Instance.ServerListConfig.GetInfo (cur_selected_serverid);
            CallAndroidMethod.CallMethod ("SetRoleData", roleLevel, roleName, item.Name, balance);
        }

        public override void Exit()
        {
            CallAndroidMethod.CallMethod("Exit");
        }

        /// <summary>
        /// Expects a JSON object with a string callbackType, an integer code and a data member. The
        /// type is matched against the JinLiEventCallbackType constants; any other value, including
        /// SetRoleData, falls through the switch and is ignored. For every case but Pay, data is
        /// cast to a string, so it must hold a JSON string there.
        /// </summary>
        public void OnEventCallback(string jsonstr)
        {
            JsonData data = LitJson.JsonMapper.ToObject(jsonstr);
            string callbackType = (string)data["callbackType"];

            int code = (int)data["code"];
            JsonData jsonData = data["data"];

            switch (callbackType)
            {
                case JinLiEventCallbackType.InitSDK:
                    OnInitResult(code, (string)jsonData);
                    break;
                case JinLiEventCallbackType.Login:
                    OnLoginResult(code, (string)jsonData);
                    break;
                case JinLiEventCallbackType.Logout:
                    OnLogout(code, (string)jsonData);
                    break;
                case JinLiEventCallbackType.Pay:
                    OnPayCallback(code, jsonData);
                    break;
                case JinLiEventCallbackType.ExitSDK:
                    OnExitSDK(code, (string)jsonData);
                    break;
            }
        }

        /// <summary>
        /// SDK_INIT_END is recorded whatever the code, so the analytics pair closes even when -2 is
        /// logged as a failure.
        /// </summary>
        void OnInitResult(int code, string msg)
        {
            if (code == -2)
            {
                Output.Error("Platform init fail!");
            }

            Singleton<Upload>.Instance.EventAnalytics(Common.EventType.SDK_INIT_END, string.Empty);
        }

        /// <summary>
        /// On success, shows the Wait popup, reads AccessToken from the native GetData JSON and
        /// sends it as access_token in HWPlatformParam JSON to the server with the fixed string
        /// "1000003". Other codes do nothing.
        /// </summary>
        void OnLoginResult(int code, string msg)
        {
            if (code == JinLiStatusCode.SUCCESS)
            {
                Singleton<UILogic.PopupManager>.Instance.ShowPopup(UILogic.PopupType.Wait);

                string jsonStr = CallAndroidMethod.CallMethod<string>("GetData");
                JsonData jsonData = LitJson.JsonMapper.ToObject(jsonStr);
                string token = (string)jsonData["AccessToken"];

                HWPlatformParam platformParam = new HWPlatformParam();
                platformParam.access_token = token;

                string jsonStrParam = LitJson.JsonMapper.ToJson(platformParam);
                Singleton<Network.NetworkClient>.Instance.SendMsgLoginBySDK("1000003", jsonStrParam);
            }
        }

        void OnLogout(int code, string msg)
        {
            if(code == JinLiStatusCode.SUCCESS)
            {
                Singleton<GameState.GameStateManager>.Instance.ChangeGameState(StateType.Logout);
            }
        }

        /// <summary>
        /// Hides the Wait popup for any result code.
        /// </summary>
        void OnPayCallback(int code, JsonData jsonOrder)
        {
            Singleton<UILogic.PopupManager>.Instance.HidePopup(UILogic.PopupType.Wait);
        }

        /// <summary>
        /// Only a success code moves the game into the Exit state.
        /// </summary>
        void OnExitSDK(int code, string msg)
        {
            if(code == JinLiStatusCode.SUCCESS)
            {
                Singleton<GameState.GameStateManager>.Instance.ChangeGameState(StateType.Exit);
            }
        }
    }
}
