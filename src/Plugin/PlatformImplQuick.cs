/*
 * Connects the game to an Android-side SDK. Every outgoing call goes through CallAndroidMethod
 * with a method name. Pay and SynchroData also pass JSON strings that LitJson builds from config
 * tables and RoleBaseData. Results come back as one JSON string to OnEventCallback, which reads
 * callbackType, code and data and routes each type to its own handler. After a successful login,
 * the SDK credentials go to the game server straight away, or, outside the Login state, only after
 * SwitchUser has torn down and rebuilt the session.
 */
using System;
using System.Collections.Generic;
using Common;
using UnityEngine;
using Config;
using Data;
using UILogic;
using GameState;

namespace Plugin
{
	/// <summary>
	/// 全渠道SDK相关回调
	/// </summary>
    public class PlatformImplQuick : PlatformInterface
	{
        public PlatformImplQuick()
		{
		}

        /// <summary>
        /// Reports SDK_INIT_START before asking the Android side to init. The matching SDK_INIT_END
        /// is sent only from OnInitCallback, and only when the result code is 0.
        /// </summary>
        public override void Init()
        {
            Singleton<Upload>.Instance.EventAnalytics(Common.EventType.SDK_INIT_START, string.Empty);
            CallAndroidMethod.CallMethod("Init");
        }

        /// <summary>
        /// Only LOGIN_START is reported here. The outcome arrives later as callbackType 2 in
        /// OnEventCallback.
        /// </summary>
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
        /// Builds two JSON strings, one for the order and one for the current role, and hands both
        /// to the Android Pay method. The product name comes from config by item type: a Gold item
        /// worth 600 gold gives "600金币" with quantifier "个", and a Card gives the card's configured
        /// Name with "张". Any other type leaves both strings empty.
        /// </summary>
        public override void Pay(PayItemType payItemType, uint productID, float amount)
        {
            ChannelInfo info = Singleton<ConfigManager>.Instance.ChannelConfig.GetInfo();
			string strProductCath = string.Empty;
            string strItemType = string.Empty;
			if (payItemType == PayItemType.Gold)
			{
				RechargeInfo rechargeInfo = Singleton<ConfigManager>.Instance.RechargeConfig.GetInfo(productID);
				strProductCath = string.Format("{0}金币", rechargeInfo.Gold);
                strItemType = "个";
			}
			else if (payItemType == PayItemType.Card)
			{
                RechargeCardInfo info3 = Singleton<ConfigManager>.Instance.RechargeCardConfig.GetInfo(productID);
                strProductCath = info3.Name;
                strItemType = "张";
			}
            // Role, server and product ids are serialized on their own and stored as a string in
            // extrasParams. Inside the order JSON they therefore appear as an escaped JSON string.
            PayCallBackInfo callBackExData = new PayCallBackInfo();
            callBackExData.role_id = Singleton<RoleBaseData>.Instance.ID;
            callBackExData.server_id = Util.GetServerID();
            callBackExData.product_id = productID;
            string strExtra = LitJson.JsonMapper.ToJson(callBackExData);
            QuickOrderInfo order = new QuickOrderInfo();
            order.goodsID = productID.ToString();
            order.goodsName = strProductCath;
            order.goodsDesc = strProductCath;
            order.quantifier = strItemType;
            // Util.GetGUID gives a new id on every call, so repeated Pay calls produce distinct
            // cpOrderID values.
            order.cpOrderID = Util.GetGUID();
            order.callbackUrl = info.PayCallbackUrl;
            order.extrasParams = strExtra;
            // price and amount carry the same float text and count is fixed at one. For example,
            // 6f is sent as "6" in both fields.
            order.price = amount.ToString();
            order.amount = amount.ToString();
            order.count = "1";
            string strJson = LitJson.JsonMapper.ToJson(order);
            // Builds the same role fields as SynchroRoleData. Any change to the role payload must
            // be made in both places.
            QuickRoleInfo roleInfo = new QuickRoleInfo();
            roleInfo.serverID = Util.GetServerID().ToString();
            roleInfo.serverName = Util.GetServerName();
            roleInfo.gameRoleID = RoleBaseData.Instance.ID.ToString();
            roleInfo.gameRoleName = RoleBaseData.Instance.RoleName;
            roleInfo.gameRoleBalance = RoleBaseData.Instance.Gold.ToString();
            roleInfo.vipLevel = RoleBaseData.Instance.VIP.ToString();
            roleInfo.gameRoleLevel = RoleBaseData.Instance.Level.ToString();
            roleInfo.partyName = RoleBaseData.Instance.ArmyName;
            string roleJsonStr = LitJson.JsonMapper.ToJson(roleInfo);
            CallAndroidMethod.CallMethod("Pay", strJson, roleJsonStr);
        }

        public override void SynchroRoleData(SynchroEvnetType eventType)
        {
            // Only CreateRole sets the flag. Every other event type is sent as false with the same
            // role JSON.
            bool isCreateRoleEvent = false;
            if (eventType == SynchroEvnetType.CreateRole)
            {
                isCreateRoleEvent = true;
            }
            QuickRoleInfo roleInfo = new QuickRoleInfo();
            roleInfo.serverID = Util.GetServerID().ToString();
            roleInfo.serverName = Util.GetServerName();
            roleInfo.gameRoleID = RoleBaseData.Instance.ID.ToString();
            roleInfo.gameRoleName = RoleBaseData.Instance.RoleName;
            roleInfo.gameRoleBalance = RoleBaseData.Instance.Gold.ToString();
            roleInfo.vipLevel = RoleBaseData.Instance.VIP.ToString();
            roleInfo.gameRoleLevel = RoleBaseData.Instance.Level.ToString();
            roleInfo.partyName = RoleBaseData.Instance.ArmyName;
            string roleJsonStr = LitJson.JsonMapper.ToJson(roleInfo);
			CallAndroidMethod.CallMethod("SynchroData", isCreateRoleEvent, roleJsonStr);
        }

        public override void Exit()
        {
            CallAndroidMethod.CallMethod("Exit");
        }

        /// <summary>
        /// Queries the Android side each time it is called and returns the bool it yields.
        /// </summary>
        public override bool ExitDlgSupported()
        {
            return CallAndroidMethod.CallMethod<bool>("ExitDlgSupported");
        }

        public override bool UserCenterSupported()
        {
            return CallAndroidMethod.CallMethod<bool>("UserCenterSupported");
        }

        public override void UserCenter()
        {
            CallAndroidMethod.CallMethod("UserCenter");
        }

        public override void ShowToolBar()
        {
            CallAndroidMethod.CallMethod("ShowToolBar");
        }

        public override void HideToolBar()
        {
            CallAndroidMethod.CallMethod("HideToolBar");
        }

        /// <summary>
        /// 接收到SDK中的事件回调
        /// </summary>
        public void OnEventCallback(string jsonstr)
        {
            // Expects an object with integer callbackType and code and a string data field. The
            // explicit LitJson casts require those types.
            LitJson.JsonData jsonData = LitJson.JsonMapper.ToObject(jsonstr);
            int evenType = (int)jsonData["callbackType"];
            int code = (int)jsonData["code"];
            LitJson.JsonData data = jsonData["data"];
            // Types 1 to 5 route to the init, login, logout, pay and exit handlers in that order.
            // Any other type falls through and is ignored.
            switch (evenType)
            {
                case 1:
                    OnInitCallback(code, (string)data);
                    break;
                case 2:
                    OnLoginCallback(code, (string)data);
                    break;
                case 3:
                    OnLogoutCallback(code, (string)data);
                    break;
                case 4:
                    OnPayCallback(code, (string)data);
                    break;
                case 5:
                    OnExitCallback(code, (string)data);
                    break;
            }
        }

        /// <summary>
        /// Only code 0 reports SDK_INIT_END. A failed init sends no further analytics.
        /// </summary>
        private void OnInitCallback(int code, string msg)
        {
            if (code == 0)
            {
                Singleton<Upload>.Instance.EventAnalytics(Common.EventType.SDK_INIT_END, string.Empty);
            }
        }

        /// <summary>
        /// On code 0 this shows the Wait popup and then checks the game state. In StateType.Login
        /// the credentials go straight to LoginServer. In any other state SwitchUser rebuilds the
        /// session over several frames and calls LoginServer at its end. Non-zero codes do nothing.
        /// </summary>
        private void OnLoginCallback(int code, string msg)
        {
            if (code == 0)
            {
                Singleton<PopupManager>.Instance.ShowPopup(PopupType.Wait);
                if (Singleton<GameStateManager>.Instance.CurrState == StateType.Login)
                {
                    LoginServer();
                }
                else
                {
                    StartCoroutine(SwitchUser());
                }
            }
        }

		/// <summary>
		/// A successful SDK logout moves the game to StateType.Logout. Other codes are ignored.
		/// </summary>
		private void OnLogoutCallback(int code, string msg)
        {
            if (code == 0)
            {
                Singleton<GameStateManager>.Instance.ChangeGameState(StateType.Logout);
            }
        }

        /// <summary>
        /// Hides the Wait popup whatever the code. The result itself is not examined.
        /// </summary>
        private void OnPayCallback(int code, string msg)
		{
            Singleton<PopupManager>.Instance.HidePopup(PopupType.Wait);
		}

        /// <summary>
        /// Only code 0 moves the game to StateType.Exit.
        /// </summary>
        private void OnExitCallback(int code, string msg)
        {
            if (code == 0)
            {
                Singleton<GameStateManager>.Instance.ChangeGameState(StateType.Exit);
            }
        }

        /// <summary>
        /// Runs as a coroutine in stages: it tears down network, data, Lua, timer and UI state,
        /// loads the "game" scene, re-initializes the managers, then logs in. The yields sit
        /// outside the try/catch blocks because C# forbids yield inside a try that has a catch. An
        /// exception in either block is logged and the sequence still continues to LoginServer.
        /// </summary>
        System.Collections.IEnumerator SwitchUser()
        {
            try
            {
                // Reconnects before user data is cleared, so the later login request goes out on
                // the new connection.
                Singleton<Network.NetworkClient>.Instance.DisConnect();
                Singleton<Network.NetworkClient>.Instance.Connect();
                Singleton<GameData>.Instance.ClearAllUserData();
                Singleton<GameData>.Instance.StopAllCountdown();
                Singleton<LuaScript.LogicScriptManager>.Instance.Reset();
                Singleton<LuaScript.LuaEventManager>.Instance.ClearData();
                Singleton<TimerManager>.Instance.ClearData();
                UILogic.UIRootScript.Instance.DestroyAllUI();
            }
            catch (System.Exception e)
            {
                Output.Exception(e);
            }

            // Yields one frame before the scene load and another after it. The managers below are
            // then re-initialized only after the scene change has had a frame to take effect.
            yield return null;
            Application.LoadLevel("game");
            yield return null;
            {
                try
                {
                    Singleton<UIManager>.Instance.Init();
                    Singleton<UIManager>.Instance.FirstBatchCreate();
                    Singleton<PopupManager>.Instance.Init();
                    Singleton<PopupManager>.Instance.FirstBatchCreate();
                    Singleton<SoundManager>.Instance.Init();
                    Singleton<SoundManager>.Instance.SwitchBKMusic(EBKMusicType.LoginBKMusic);
                    Singleton<GameData>.Instance.Init();
                    Singleton<LuaScript.LogicScriptManager>.Instance.Init();
                }
                catch (System.Exception e)
                {
                    Output.Exception(e);
                }

                // One more frame passes before LoginServer sends the login request.
                yield return null;
                LoginServer();
            }
        }

        /// <summary>
        /// 自己服务器进行登陆
        /// </summary>
        private void LoginServer()
        {
            // GetData returns a JSON string from the Android side, which must hold userID, token
            // and channelType as strings. These are repacked under PlayerId, Token and ChannelId
            // and sent with "1000008" as the first argument of SendMsgLoginBySDK.
            string content = CallAndroidMethod.CallMethod<string>("GetData");
            LitJson.JsonData data = LitJson.JsonMapper.ToObject(content);
            string playerID = (string)data["userID"];
            string token = (string)data["token"];
			string channelType = (string)data["channelType"];
            QuickLoginData quickLoginData = new QuickLoginData();
            quickLoginData.PlayerId = playerID;
            quickLoginData.Token = token;
			quickLoginData.ChannelId = channelType;
            string jsonstr = LitJson.JsonMapper.ToJson(quickLoginData);
            Singleton<Network.NetworkClient>.Instance.SendMsgLoginBySDK("1000008", jsonstr);
        }
	}
}
