/*
 * Runs an online reward activity with id 20. Init (1) parses the reward list, the current index
 * and the remaining seconds, then fills the online reward popup and sets the main screen icon. The
 * client claim (3) sends an empty request. A successful reply (4) updates the popup and the icon
 * with the new index and seconds, and close (7) hides the icon.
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
	public class ActivityZaiXian : IActivityBase 
	{
		private InitInfo m_init;

		public ActivityZaiXian() {}

		public void OnServerEvent( uint ent, string info ) 
		{
			switch(ent) 
			{
			case 1:
				OnInit(info);
				break;
			case 4:
				OnGetRewardBack(info);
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
			case 3:
				OnGetReward();
				break;
			}
		}

		private void OnInit(string info)
		{
			m_init = JsonMapper.ToObject<InitInfo>(info);
			Common.Singleton<UILogic.PopupManager>.Instance.OnlineRewardPopup.InitUIInfo(m_init);
			// The icon is visible only while index is above zero, and its effect is on once the
			// remaining seconds reach zero or below. For example, index 2 with surplus_sec 0 gives
			// a visible icon with the effect on.
			Common.Singleton<UILogic.UIManager>.Instance.MainUI.FuncIconScript.SetOnlineRewardVisible(m_init.index > 0);
			Common.Singleton<UILogic.UIManager>.Instance.MainUI.FuncIconScript.SetOnlineRewardEffectState((m_init.surplus_sec <= 0));
		}

		private void OnGetReward()
		{
			Common.Singleton<NetworkClient>.Instance.SendActivityMessage(20u, 3u, string.Empty);
        }

		private void OnGetRewardBack(string info)
		{
			RewardBack result = JsonMapper.ToObject<RewardBack>(info);
			// Non-zero codes leave the popup and the icon untouched and only show an error tip.
			if(result.code == 0)
			{
				Common.Singleton<UILogic.PopupManager>.Instance.OnlineRewardPopup.AwardSuccess(result.index, result.surplus_sec);
				Common.Singleton<UILogic.UIManager>.Instance.MainUI.FuncIconScript.SetOnlineRewardVisible(result.index > 0);
				Common.Singleton<UILogic.UIManager>.Instance.MainUI.FuncIconScript.SetOnlineRewardEffectState((result.surplus_sec <= 0));
			}
			else
			{
				UILogic.FlyTips.ShowActivityErrorCode(4u, (uint)result.code);
			}
		}

		private void OnClose()
		{
			Common.Singleton<UILogic.UIManager>.Instance.MainUI.FuncIconScript.SetOnlineRewardVisible(false);
		}

		public class InitInfo
		{
			public RewardGroup[] rewards;
			public int index;
			public int surplus_sec;
		}

		public struct RewardGroup
		{
			public int index;
			public int req_time;
			public RewardParam reward;
		}

		public struct RewardParam
		{
			public ItemInfo[] items;
			public ItemInfo[] tanks;
			public UInt64 gold;
		}

		public struct ItemInfo
		{
			public uint id;
			public uint count;
		}

		struct RewardBack
		{
			public int code;
			public int index;
			public int surplus_sec;
		}
	}
}
