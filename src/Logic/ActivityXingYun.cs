/*
 * Runs a lottery activity with id 15. Init (1) parses two free-draw flags, registers the notice
 * entry once and passes the flags to the lottery screen. A client draw request (3) arrives as a
 * semicolon-separated string and is turned into GetReward JSON. The server reply (4) hands the
 * draw index and rewards to the lottery screen, or shows an error tip.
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
	public class ActivityXingYun : IActivityBase 
	{
		private class InitInfo
		{
			public bool can_common;
			public bool can_high;
		}

		enum DrawType
		{
			Common,
			High,
		}

		enum CostType
		{
			CostTypeItem,
			CostTypeGold
		}

		public struct RewardParam
        {
			public uint id;
			public uint count;
            public string type;
        }

		private struct RewardBack
		{
			public uint code;
			public uint index;
			public RewardParam[] list;
            public RewardParam[] rewards;
		}

		public struct GetReward
		{
			public uint type;
			public uint index;
			public uint count;
			public uint cost_type;
		}

		private InitInfo m_init;

		public ActivityXingYun() {}

		public void OnServerEvent( uint ent, string info ) 
		{
			switch(ent) 
			{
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
			switch(ent) 
			{
			case 3:
				OnGetReward(info);
				break;
			}
		}

		private void OnInit(string info)
		{
			m_init = JsonMapper.ToObject<InitInfo>(info);
			if(Common.Singleton<UILogic.UIManager>.Instance.ActivityNoticeUI.GetActivityItem(15u) == null)
			{
				Common.Singleton<UILogic.UIManager>.Instance.ActivityNoticeUI.AddActivityItem(15u, 36u);
			}
            Common.Singleton<UILogic.UIManager>.Instance.LotteryUI.SetFreeState(m_init.can_common,m_init.can_high);
        }

		private void OnGetReward(string info)
		{
			// The request must hold at least four numeric fields, type;index;count;gold, or the
			// indexing or conversion throws. For example, "1;0;10;0" sends type 1, index 0, count
			// 10 and cost type item (0).
			string[] strs = info.Split(';');

			GetReward param;
			param.type = Convert.ToUInt32(strs[0]);
			param.index = Convert.ToUInt32(strs[1]);
			param.count = Convert.ToUInt32(strs[2]);
			uint gold = Convert.ToUInt32(strs[3]);
			// Any non-zero fourth field selects gold (1) as the cost type, and zero selects item
			// (0).
			if(gold == 0)
			{
				param.cost_type = (uint)CostType.CostTypeItem;
			}
			else
			{
				param.cost_type = (uint)CostType.CostTypeGold;
			}
			string sendInfo = JsonMapper.ToJson(param);
			Common.Singleton<NetworkClient>.Instance.SendActivityMessage(15u, 3u, sendInfo);
		}

		private void OnRewardBack(string info)
		{
			RewardBack result = JsonMapper.ToObject<RewardBack>(info);
			// A non-zero code leaves the lottery screen unchanged and only raises an error tip
			// with event 4.
			if(result.code == 0)
            {
                Common.Singleton<UILogic.UIManager>.Instance.LotteryUI.LotterySuccess(result.index, result.rewards);
            }
			else
			{
				UILogic.FlyTips.ShowActivityErrorCode(4u, result.code);
			}
		}

		private void OnClose()
		{
		}
	}
}
