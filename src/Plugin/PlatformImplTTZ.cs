/*
 * Serves a channel whose login runs through the game's own login dialog. Init and Pay call the
 * Android side. Logout and Exit change the game state directly, and SynchroRoleData returns at
 * once. OnEventCallback accordingly routes only init and pay results.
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
    /// Its string fields match the keys price, productName, productDesc and extReserved that Pay
    /// sends.
    /// </summary>
    public class TTZPayData
    {
        public string price;
        public string productName;
        public string productDesc;
        public string extReserved;
    }

    public class PlatformImplTTZ : PlatformInterface
	{
		public PlatformImplTTZ()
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
            // Makes no SDK call: login goes through the LoginUI dialog.
            Singleton<UIManager>.Instance.LoginUI.ShowloginDlg();
		}

        public override void Logout()
		{
            Singleton<GameStateManager>.Instance.ChangeGameState(StateType.Logout);
		}

        /// <summary>
        /// Name and description are the same text: "600金币" for a Gold item worth 600, the card's
        /// Name for a Card, and empty for any other type. Role, server and product ids are
        /// serialized to JSON and nested as a string in extReserved. The price is the float's text,
        /// for example "6" for 6f.
        /// </summary>
        public override void Pay(PayItemType payItemType, uint productID, float amount)
		{
            string price = amount.ToString();
			string productName = string.Empty;
			string productDesc = string.Empty;
			if (payItemType == PayItemType.Gold)
			{
				RechargeInfo info2 = Singleton<ConfigManager>.Instance.RechargeConfig.GetInfo(productID);
                productName = string.Format("{0}金币", info2.Gold);
				productDesc = string.Format("{0}金币", info2.Gold);
			}
			else if (payItemType == PayItemType.Card)
			{
                RechargeCardInfo info3 = Singleton<ConfigManager>.Instance.RechargeCardConfig.GetInfo(productID);
                productName = info3.Name;
                productDesc = info3.Name;
			}

            PayCallBackInfo callBackData = new PayCallBackInfo();
			callBackData.role_id = RoleBaseData.Instance.ID;
			callBackData.server_id = Util.GetServerID();
			callBackData.product_id = productID;
			string exReserved = LitJson.JsonMapper.ToJson(callBackData);
            GuuPayData data = new GuuPayData();
            data.price = price;
            data.productName = productName;
            data.productDesc = productDesc;
            data.extReserved = exReserved;
            string strdata = LitJson.JsonMapper.ToJson(data);
            CallAndroidMethod.CallMethod("Pay", strdata);
        }

        public override void SynchroRoleData(SynchroEvnetType eventType)
        {
            return;
        }

        public override void Exit()
        {
            Singleton<GameStateManager>.Instance.ChangeGameState(StateType.Exit);
        }

        /// <summary>
        /// 接收到SDK中的事件回调
        /// </summary>
        public void OnEventCallback(string jsonstr)
        {
            LitJson.JsonData jsonData = LitJson.JsonMapper.ToObject(jsonstr);
            int evenType = (int)jsonData["callbackType"];
            int code = (int)jsonData["code"];
            LitJson.JsonData data = jsonData["data"];
            // Handles only types 1 and 4. Every other type, including login and logout results, is
            // ignored.
            switch (evenType)
            {
                case 1:
                    OnInitResult(code, (string)data);
                    break;
                case 4:
                    OnPayCallback(code, data);
                    break;
            }
        }

        /// <summary>
        /// Reports SDK_INIT_END whatever the code.
        /// </summary>
        private void OnInitResult(int code, string msg)
        {

            Singleton<Upload>.Instance.EventAnalytics(Common.EventType.SDK_INIT_END, string.Empty);
        }

        /// <summary>
        /// Hides Wait for any pay result.
        /// </summary>
        private void OnPayCallback(int code, LitJson.JsonData jsonOrder)
        {
            Singleton<PopupManager>.Instance.HidePopup(PopupType.Wait);
        }
	}
}
