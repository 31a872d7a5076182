/*
 * Runs a limited-purchase activity with id 17. Init (1) parses the payload, registers the notice
 * entry once and hands the goods to the limit-buy screen. A client buy request (1701) carries the
 * good index as a decimal string, which is wrapped as BuyGoodInfo JSON and sent. The reply (1702)
 * reports either the bought index or an error code. Close (7) removes the entry.
 */
using System;
using UnityEngine;
using Common;
using Config;
using Network;
using UILogic;
using LitJson;

namespace Logic
{
	public class ActivityXianGou : IActivityBase 
	{
		private InitInfo m_init;

		public ActivityXianGou() {}

		public void OnServerEvent( uint ent, string info ) 
		{
			switch(ent) 
			{
			case 1:
				OnInit(info);
				break;
			case 1702:
				OnBuyGoodBack(info);
				break;
			case 7:
				OnClose();
				break;
			}
		}

		public void OnClientEvent( uint ent, string info ) 
		{
			switch(ent) 
			{
			case 1701:
				OnByGood(info);
				break;
			}
		}

		private void OnInit(string info)
		{
			m_init = JsonMapper.ToObject<InitInfo>(info);
			if(Common.Singleton<UILogic.UIManager>.Instance.ActivityNoticeUI.GetActivityItem(17u) == null)
			{
				Common.Singleton<UILogic.UIManager>.Instance.ActivityNoticeUI.AddActivityItem(17u, 9u);
			}
			Common.Singleton<UILogic.UIManager>.Instance.LimitBuyUI.InitUIInfo(m_init);
		}

		private void OnByGood(string info)
		{
			BuyGoodInfo msg = new BuyGoodInfo();
			// Convert.ToUInt32 throws on text that is not a plain non-negative number. For
			// example, "2" is sent as {"index":2}.
			msg.index = Convert.ToUInt32(info);
			string sendInfo = JsonMapper.ToJson(msg);
			Common.Singleton<NetworkClient>.Instance.SendActivityMessage(17u, 1701u, sendInfo);
		}

		private void OnBuyGoodBack(string info)
		{
			BuyGoodBack result = JsonMapper.ToObject<BuyGoodBack>(info);
			// On success only the index echoed by the server is forwarded, and m_init is left as
			// it was at init.
			if(result.code == 0)
			{
				Common.Singleton<UILogic.UIManager>.Instance.LimitBuyUI.BuyGoodsSuccess(result.index);
			}
			else
			{
				UILogic.FlyTips.ShowActivityErrorCode(1702u, (uint)result.code);
			}
		}

		private void OnClose()
		{
			Common.Singleton<UILogic.UIManager>.Instance.ActivityNoticeUI.RemoveActivityItem(17u);
		}

		public class InitInfo
		{
			public string bg_time;
			public string ed_time;
			public RoleGoodParam[] goods;
		}

		public struct BuyGoodInfo
		{
			public uint index;
		}

		struct BuyGoodBack
		{
			public int code;
			public uint index;
		}

		public struct GoodParam
		{
			public uint index;
			public uint item;
			public uint cost_price;
			public uint act_price;
			public uint preferential_strength;
			public uint limit;
		}

		public struct RoleGoodParam
		{
			public GoodParam good;
			public uint buy_count;
		}
	}
}
