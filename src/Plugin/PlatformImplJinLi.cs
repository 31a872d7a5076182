/*
 * Declares the string callback types and status codes used to read native SDK callbacks, the login
 * parameter type sent to the server, and a platform class that relays calls to the native side.
 * Logout changes game state directly, and Exit does so right after the native call. A successful
 * login reads PlayerId and Token from GetData and forwards them to the game server.
 */
using UnityEngine;
using Common;
using GameState;
using System.Security.Cryptography.X509Certificates;
using Config;
using LitJson;

namespace Plugin
{
    /// <summary>
    /// Matched against the callbackType field of callback JSON; SetRoleData has no case in
    /// OnEventCallback, so such callbacks are dropped.
    /// </summary>
    public class JinLiEventCallbackType
    {
        public const string InitSDK     = "InitSDK";
        public const string Login       = "Login";
        public const string Logout      = "Logout";
        public const string Pay         = "Pay";
        public const string SetRoleData = "SetRoleData";
        public const string ExitSDK     = "ExitSDK";
    }

    /// <summary>
    /// Codes compared with the callback's code field; the handlers here check only SUCCESS and
    /// FAIL.
    /// </summary>
    public class JinLiStatusCode
    {
        public const int SUCCESS = 0;
        public const int FAIL    = -1;
        public const int PAY_RESULT_QUERY_TIMEOUT = -100;
    }

    /// <summary>
    /// Serialized by LitJson with PlayerId and Token as key names and sent as the SDK login
    /// parameter.
    /// </summary>
    public class JinLiPlatformParam
    {
        public string PlayerId;
        public string Token;
    }

    public class PlatformImplJinLi : PlatformInterface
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
        /// Goes straight to the Logout state without calling the native side.
        /// </summary>
        public override void Logout()
        {
            Singleton<GameState.GameStateManager>.Instance.ChangeGameState(StateType.Logout);
        }

        /// <summary>
        /// Reads PlayerId from the native GetData JSON and sends a recharge request for productID
        /// with the fixed string "1000004", the same string used at login.
        /// </summary>
        public override void Pay(PayItemType payItemType, uint productID, float amount)
        {
            string jsonStr = CallAndroidMethod.CallMethod<string>("GetData");
            JsonData jsonData = LitJson.JsonMapper.ToObject(jsonStr);
            string token = (string)jsonData["PlayerId"];

            Singleton<Network.NetworkClient>.Instance.SendMsgRecharge(productID, "1000004", token);
        }

        public override void SynchroRoleData(SynchroEvnetType eventType)
        {
        }

        /// <summary>
        /// Switches to Exit immediately after the native Exit call instead of waiting for the
        /// ExitSDK callback, whose handler is empty.
        /// </summary>
        public override void Exit()
        {
            CallAndroidMethod.CallMethod("Exit");
            
            Singleton<GameState.GameStateManager>.Instance.ChangeGameState(StateType.Exit);
        }

        /// <summary>
        /// Same JSON shape as the other handlers: string callbackType, integer code, and data cast
        /// to a string for every type but Pay. Unmatched types are ignored.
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
        /// Only FAIL (-1) is logged; SDK_INIT_END is recorded for every code.
        /// </summary>
        void OnInitResult(int code, string msg)
        {
            if (code == JinLiStatusCode.FAIL)
            {
                Output.Error("Platform init fail!");
            }

            Singleton<Upload>.Instance.EventAnalytics(Common.EventType.SDK_INIT_END, string.Empty);
        }

        /// <summary>
        /// On success, shows the Wait popup, reads Token and PlayerId from GetData, and sends them
        /// as JinLiPlatformParam JSON with "1000004". Other codes do nothing.
        /// </summary>
        void OnLoginResult(int code, string msg)
        {
            if (code == JinLiStatusCode.SUCCESS)
            {
                Singleton<UILogic.PopupManager>.Instance.ShowPopup(UILogic.PopupType.Wait);

                string jsonStr = CallAndroidMethod.CallMethod<string>("GetData");
                JsonData jsonData = LitJson.JsonMapper.ToObject(jsonStr);
                string token = (string)jsonData["Token"];
                string playID = (string)jsonData["PlayerId"];

                JinLiPlatformParam platformParam = new JinLiPlatformParam();
                platformParam.Token = token;
                platformParam.PlayerId = playID;

                string jsonStrParam = LitJson.JsonMapper.ToJson(platformParam);
                Singleton<Network.NetworkClient>.Instance.SendMsgLoginBySDK("1000004", jsonStrParam);
            }
        }

        //注销成功会返回到程序的login界面，这里暂不做处理
        void OnLogout(int code, string msg)
        {
        }

        /// <summary>
        /// Hides the Wait popup for any code.
        /// </summary>
        void OnPayCallback(int code, JsonData jsonOrder)
        {
            Singleton<UILogic.PopupManager>.Instance.HidePopup(UILogic.PopupType.Wait);
        }

        void OnExitSDK(int code, string msg)
        {
           
        }
    }
}
