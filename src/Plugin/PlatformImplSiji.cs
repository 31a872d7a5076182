/*
 * Connects the game to an Android-side SDK through CallAndroidMethod. Small classes with public
 * fields are serialized by LitJson, and their field names become the JSON keys of the Login, Pay
 * and SetRoleData payloads. Login, Pay and SynchroRoleData read the server id from the server list
 * UI's current selection at call time. SDK results come back to OnEventCallback as one JSON string
 * and are routed by integer callbackType. A successful login reads credentials with GetData and
 * forwards them to the game server.
 */
using Common;
using UnityEngine;
using Data;
using Config;
using UILogic;
using GameState;

namespace Plugin
{
    /// <summary>
    /// Serialized into the login request body with the keys PlayerId and Token.
    /// </summary>
    public class SJPlatformParam
	{
		public string PlayerId;
        public string Token;
    }

    /// <summary>
    /// Body of the Android Login call, for example {"serverID":"3"} when server 3 is selected.
    /// </summary>
    public class SJOLoginData
    {
        public string serverID;
    }

    /// <summary>
    /// Holds only strings, so Pay converts every number with ToString before assigning it.
    /// </summary>
    public class SJPayData
    {
        public string serverID;
        public string roleID;
        public string roleName;
        public string roleLevel;
        public string productName;
        public string amount;
        public string billNo;
        public string extraInfo;
    }

    /// <summary>
    /// Role snapshot sent by SynchroRoleData. zoneID and zoneName hold the selected server's id and
    /// its configured name.
    /// </summary>
    public class SJSynchroData
    {
        /// <summary>
        /// @param state 玩家角色的状态：createRole （创建角色）、enterServer（进入服务器）、levelUp（升级）
        /// </summary>
        public string state;
        public string roleID;

        public string roleName;

        public string roleLevel;

        public string zoneID;

        public string zoneName;

        public string balance;

        public string vip;

        public string partyName;
    }

    public class PlatformImplSijiu : PlatformInterface
    {
        public PlatformImplSijiu()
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
            // The selected server id goes to the SDK as a string inside JSON.
            int _servrID = Singleton<UIManager>.Instance.ServerListUI.CurSelectServerID;
            SJOLoginData data = new SJOLoginData();
            data.serverID = _servrID.ToString();
            string jsonstr = LitJson.JsonMapper.ToJson(data);
            CallAndroidMethod.CallMethod("Login", jsonstr);
        }

        public override void Logout()
        {
            CallAndroidMethod.CallMethod("Logout");
        }

        /// <summary>
        /// For a Gold item the name is "Gold" plus the configured gold amount, for example
        /// "Gold600". A Card uses its configured Name, and any other type leaves the name empty.
        /// </summary>
        public override void Pay(PayItemType payItemType, uint productID, float amount)
        {
            int _servrID = Singleton<UIManager>.Instance.ServerListUI.CurSelectServerID;
            string productName = string.Empty;
            if (payItemType == PayItemType.Gold)
            {
                RechargeInfo rechargeInfo = Singleton<ConfigManager>.Instance.RechargeConfig.GetInfo(productID);
                productName = "Gold" + rechargeInfo.Gold;
            }
            else if (payItemType == PayItemType.Card)
            {
                RechargeCardInfo info3 = Singleton<ConfigManager>.Instance.RechargeCardConfig.GetInfo(productID);
                productName = info3.Name;
            }
            // Joins server, role and product ids with a leading pipe. Server 3, role 1001 and
            // product 7 give "|3|1001|7", so splitting on '|' yields an empty first element.
            string extraInfo = "|" + _servrID.ToString() + "|" + RoleBaseData.Instance.ID.ToString() + "|" + productID.ToString();
            SJPayData data = new SJPayData();
            data.serverID = _servrID.ToString();
            data.roleID = Singleton<RoleBaseData>.Instance.ID.ToString();
            data.roleName = Singleton<RoleBaseData>.Instance.RoleName;
            data.roleLevel = Singleton<RoleBaseData>.Instance.Level.ToString();
            data.productName = productName;
            data.amount = amount.ToString();
            // billNo is a fresh GUID on each call.
            data.billNo = Util.GetGUID();
            data.extraInfo = extraInfo;
            string jsonstr = LitJson.JsonMapper.ToJson(data);
            CallAndroidMethod.CallMethod("Pay", jsonstr);
        }

        /// <summary>
        /// CreateRole, EnterGame and RoleLevelUp map to createRole, enterServer and levelUp. Any
        /// other event type sends an empty state.
        /// </summary>
        public override void SynchroRoleData(SynchroEvnetType eventType)
        {
            string state = string.Empty;
            switch (eventType)
            {
                case SynchroEvnetType.CreateRole:
                    {
                        state = "createRole";
                    }
                    break;
                case SynchroEvnetType.EnterGame:
                    {
                        state = "enterServer";
                    }
                    break;
                case SynchroEvnetType.RoleLevelUp:
                    {
                        state = "levelUp";
                    }
                    break;
            }
            int _serverID = Singleton<UIManager>.Instance.ServerListUI.CurSelectServerID;
            // Looks up the selected server's config entry to fill zoneName.
            ServerListInfo serverInfo = Singleton<ConfigManager>.Instance.ServerListConfig.GetInfo(_serverID);
            string partyName = RoleBaseData.Instance.ArmyName;
            // A null or empty army name is sent as "no party", so partyName is never blank.
            if (string.IsNullOrEmpty(partyName))
            {
                partyName = "no party";
            }
            SJSynchroData data = new SJSynchroData();
            data.state = state;
            data.roleID = Singleton<RoleBaseData>.Instance.ID.ToString();
            data.roleName = Singleton<RoleBaseData>.Instance.RoleName;
            data.roleLevel = Singleton<RoleBaseData>.Instance.Level.ToString();
            data.zoneID = _serverID.ToString();
            data.zoneName = serverInfo.Name;
            data.balance = Singleton<RoleBaseData>.Instance.Gold.ToString();
            data.vip = Singleton<RoleBaseData>.Instance.VIP.ToString();
            data.partyName = partyName;
			string jsonstr = LitJson.JsonMapper.ToJson(data);
            CallAndroidMethod.CallMethod("SetRoleData", jsonstr);
        }

        public override void Exit()
        {
            CallAndroidMethod.CallMethod("Exit");
        }

        /// <summary>
        /// 接收到SDK中的事件回调
        /// </summary>
        public void OnEventCallback(string jsonstr)
        {
            // Expects integer callbackType and code plus a data field. Types 1, 2, 3 and 5 cast
            // data to a string. Type 4 passes the raw JsonData, so a pay result whose data is not
            // a string still reaches its handler. Unlisted types are ignored.
            LitJson.JsonData jsonData = LitJson.JsonMapper.ToObject(jsonstr);
            int evenType = (int)jsonData["callbackType"];
            int code = (int)jsonData["code"];
            LitJson.JsonData data = jsonData["data"];
            switch (evenType)
            {
                case 1:
                    OnInitResult(code, (string)data);
                    break;

                case 2:
                    OnLoginResult(code, (string)data);
                    break;

                case 3:
                    OnLogout(code, (string)data);
                    break;

                case 4:
                    OnPayCallback(code, data);
                    break;

                case 5:
                    OnExitSDK(code, (string)data);
                    break;
            }
        }

        /// <summary>
        /// Logs an error on code -1, but reports SDK_INIT_END for every code, success or not.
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
        /// Only code 0 goes on to show Wait. It then reads the capitalized keys Token and UserID
        /// from GetData and sends them as Token and PlayerId with "1000006".
        /// </summary>
        private void OnLoginResult(int code, string msg)
        {
            if (code == 0)
            {
                Singleton<PopupManager>.Instance.ShowPopup(PopupType.Wait);
                string content = CallAndroidMethod.CallMethod<string>("GetData");
                LitJson.JsonData data = LitJson.JsonMapper.ToObject(content);
                string _token = (string)data["Token"];
                string _adID = (string)data["UserID"];
                SJPlatformParam SJPlatformParam = new SJPlatformParam();
                SJPlatformParam.PlayerId = _adID;
                SJPlatformParam.Token = _token;
                string jsonstr = LitJson.JsonMapper.ToJson(SJPlatformParam);
                Singleton<Network.NetworkClient>.Instance.SendMsgLoginBySDK("1000006", jsonstr);
            }
        }

        private void OnLogout(int code, string msg)
        {
            if (code == 0)
            {
                Singleton<GameStateManager>.Instance.ChangeGameState(StateType.Logout);
            }
        }

        /// <summary>
        /// Hides Wait for any code. The order data is not read.
        /// </summary>
        private void OnPayCallback(int code, LitJson.JsonData jsonOrder)
        {
            Singleton<PopupManager>.Instance.HidePopup(PopupType.Wait);
        }

        private void OnExitSDK(int code, string msg)
        {
            if (code == 0)
            {
                Singleton<GameStateManager>.Instance.ChangeGameState(StateType.Exit);
            }
        }
    }
}
