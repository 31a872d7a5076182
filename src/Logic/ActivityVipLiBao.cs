/*
 * Runs a VIP reward activity with id 21. Server init (1) parses the JSON payload into InitInfo,
 * adds the activity entry to the notice list when it is absent, and fills the VIP welfare screen.
 * Client event 3 sends an empty claim request, and the server answer (4) either confirms the claim
 * or shows an error tip. Close (7) removes the notice entry.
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
	public class ActivityVipLiBao : IActivityBase 
	{
		private InitInfo m_init;

		public ActivityVipLiBao() {}

		public void OnServerEvent( uint ent, string info ) 
		{
			switch(ent) {
			case 1:
				OnInit(info);
				break;
			case 4:
				OnRewardBack(info);
				break;
			case 7:
				OnClose();
				break;
			}
		}

		public void OnClientEvent( uint ent, string info ) 
		{
			switch(ent) {
			case 3:
				OnGetReward();
				break;
			}
		}

		private void OnInit(string info)
		{
			m_init = JsonMapper.ToObject<InitInfo>(info);
			// The presence check keeps a repeated init from adding a second entry for id 21.
			if(Common.Singleton<UILogic.UIManager>.Instance.ActivityNoticeUI.GetActivityItem(21u) == null)
			{
				Common.Singleton<UILogic.UIManager>.Instance.ActivityNoticeUI.AddActivityItem(21u, 11u);
			}
			Common.Singleton<UILogic.UIManager>.Instance.VIPWelfareUI.InitUIInfo(m_init);
			Common.Singleton<UILogic.UIManager>.Instance.VIPWelfareUI.RefreshIconEffect();
		}

		private void OnGetReward()
		{
			Common.Singleton<NetworkClient>.Instance.SendActivityMessage(21u, 3u, string.Empty);
		}

		private void OnRewardBack(string info)
		{
			RewardBack result = JsonMapper.ToObject<RewardBack>(info);
			// Zero means success and refreshes the icon effect. Any other code is cast to uint and
			// shown with event 4.
			if(result.code == 0)
			{
				Common.Singleton<UILogic.UIManager>.Instance.VIPWelfareUI.AwardSuccess();
				Common.Singleton<UILogic.UIManager>.Instance.VIPWelfareUI.RefreshIconEffect();
			}
			else
			{
				UILogic.FlyTips.ShowActivityErrorCode(4u, (uint)result.code);
			}
		}

		private void OnClose()
		{
			Common.Singleton<UILogic.UIManager>.Instance.ActivityNoticeUI.RemoveActivityItem(21u);
		}

		public class InitInfo
		{
			public string bg_time;
			public string ed_time;
			public RewardGroup[] rewards;
			public bool can_reward;
		}

		public struct RewardGroup
		{
			public int req_vip;
			public RewardParam reward;
		}

		public struct RewardParam
		{
			public ItemInfo[] items;
			public ItemInfo[] tanks;
			public UInt64 gold;
			public uint prestige;
		}

		public struct ItemInfo
		{
			public uint id;
			public uint count;
		}

		struct RewardBack
		{
			public int code;
		}
	}
}
