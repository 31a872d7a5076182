/*
 * Connects the game to an Android-side SDK for login and pay only. Init reports both analytics
 * events at once, and logout and exit change the game state directly. Results come to
 * OnEventCallback with an integer callbackType matched against EventCallbackType constants. After
 * a successful login, the game-server login goes out at once, or, outside the Login state, only
 * after SwitchUser has rebuilt the session. LoginServer sends the SDK user name with ChannelID.YT.
 */
using System.Collections;
using Common;
using Network;
using GameState;
using Data;
using UILogic;
using LitJson;
using LuaScript;
using Config;

namespace Plugin
{
    public class PlatformImplYT : PlatformInterface
    {
        public PlatformImplYT()
        {

        }

        /// <summary>
        /// Makes no SDK init call: SDK_INIT_START and SDK_INIT_END are reported back to back.
        /// </summary>
        public override void Init()
        {
            Upload.Instance.EventAnalytics(EventType.SDK_INIT_START, string.Empty);
            Upload.Instance.EventAnalytics(EventType.SDK_INIT_END, string.Empty);
        }

        public override void Login()
        {
            Upload.Instance.EventAnalytics(EventType.LOGIN_START, string.Empty);
            CallAndroidMethod.CallMethod("Login");
        }

        public override void Logout()
        {
            GameStateManager.Instance.ChangeGameState(StateType.Logout);
        }

        /// <summary>
        /// The product text is "600金币" for a Gold item worth 600, the card's Name for a Card, and
        /// empty otherwise. It is used as both name and description. Role and server ids appear as
        /// plain fields and also inside the extrasParams JSON together with the product id.
        /// </summary>
        public override void Pay(PayItemType payItemType, uint productID, float amount)
        {
            ulong roleID = RoleBaseData.Instance.ID;
            uint serverID = Util.GetServerID();
            string productDesc = string.Empty;

            if (payItemType == PayItemType.Gold)
            {
                RechargeInfo info = ConfigManager.Instance.RechargeConfig.GetInfo(productID);
                productDesc = string.Format("{0}金币", info.Gold);
            }
            else if (payItemType == PayItemType.Card)
            {
                RechargeCardInfo info = ConfigManager.Instance.RechargeCardConfig.GetInfo(productID);
                productDesc = info.Name;
            }

            PayCallBackInfo callBackInfo = new PayCallBackInfo();
            callBackInfo.role_id = roleID;
            callBackInfo.server_id = serverID;
            callBackInfo.product_id = productID;

            string callback = JsonMapper.ToJson(callBackInfo);

            YTPayData payData = new YTPayData();
            payData.money = amount.ToString();
            payData.productName = productDesc;
            payData.productDesc = productDesc;
            payData.roleID = roleID.ToString();
            payData.serverID = serverID.ToString();
            payData.extrasParams = callback;

            string paramData = JsonMapper.ToJson(payData);
            
            CallAndroidMethod.CallMethod("Pay", paramData);
        }

        public override void SynchroRoleData(SynchroEvnetType eventType)
        {
            
        }

        public override void Exit()
        {
            GameStateManager.Instance.ChangeGameState(StateType.Exit);
        }

        public void OnEventCallback(string jsonstr)
        {
            JsonData jsonData = JsonMapper.ToObject(jsonstr);

            int callbackType = (int)jsonData["callbackType"];
            int code = (int)jsonData["code"];
            JsonData data = jsonData["data"];

            // The Init case takes no action, since Init already reported SDK_INIT_END. Types not
            // listed are ignored.
            switch (callbackType)
            {
                case EventCallbackType.Init:
                    break;
                case EventCallbackType.Login:
                    OnLoginCallback(code, (string)data);
                    break;
                case EventCallbackType.Pay:
                    OnPayCallback(code, (string)data);
                    break;
            }
        }

        /// <summary>
        /// Only StatusCode.SUCCESS goes on. In StateType.Login the request goes out at once.
        /// Otherwise SwitchUser resets the session over several frames and then calls LoginServer.
        /// </summary>
        private void OnLoginCallback(int code, string msg)
        {
            if (code == StatusCode.SUCCESS)
            {
                PopupManager.Instance.ShowPopup(PopupType.Wait);

                if (GameStateManager.Instance.CurrState == StateType.Login)
                {
                    LoginServer();
                }
                else
                {
                    StartCoroutine(SwitchUser());
                }
            }
        }

        private void OnPayCallback(int code, string msg)
        {
            PopupManager.Instance.HidePopup(PopupType.Wait);
        }

        /// <summary>
        /// The yields sit between the try/catch blocks because C# allows no yield inside a try that
        /// has a catch. A failure in either block is logged and the sequence still reaches
        /// LoginServer.
        /// </summary>
        private IEnumerator SwitchUser()
        {
            try
            {
                /// 断开原来连接创建新的连接
                NetworkClient.Instance.DisConnect();
                NetworkClient.Instance.Connect();

                // User data and countdowns are cleared after the new connection is opened. Lua
                // state, timers and all UI are cleared after that.
                GameData.Instance.ClearAllUserData();

                GameData.Instance.StopAllCountdown();

                LogicScriptManager.Instance.Reset();

                LuaEventManager.Instance.ClearData();

                TimerManager.Instance.ClearData();

                UIRootScript.Instance.DestroyAllUI();
            }
            catch (System.Exception e)
            {
                Output.Exception(e);
            }

            yield return null;

            // One frame passes before and one after the scene load. The managers below are
            // initialized only after the scene change has had that frame.
            UnityEngine.Application.LoadLevel("game");

            yield return null;

            try
            {
                UIManager.Instance.Init();
                UIManager.Instance.FirstBatchCreate();

                PopupManager.Instance.Init();
                PopupManager.Instance.FirstBatchCreate();

                SoundManager.Instance.Init();
                SoundManager.Instance.SwitchBKMusic(EBKMusicType.LoginBKMusic);

                GameData.Instance.Init();

                LogicScriptManager.Instance.Init();
            }
            catch(System.Exception e)
            {
                Output.Exception(e);
            }

            // A final frame passes before LoginServer sends the request.
            yield return null;

            LoginServer();
        }

        /// <summary>
        /// GetData must return JSON with a string userName. It is repacked as YTLoginData.username
        /// and sent with ChannelID.YT.
        /// </summary>
        private void LoginServer()
        {
            string json = CallAndroidMethod.CallMethod<string>("GetData");

            JsonData data = JsonMapper.ToObject(json);

            string userName = (string)data["userName"];

            YTLoginData logData = new YTLoginData();
            logData.username = userName;

            string param = JsonMapper.ToJson(logData);
            NetworkClient.Instance.SendMsgLoginBySDK(ChannelID.YT, param);
        }
    }
}
