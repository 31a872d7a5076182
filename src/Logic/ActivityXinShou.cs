/*
 * Drives a newbie gift popup for activity 9. Server init (1) only stores the parsed rewards, and
 * the popup is filled and shown later, on client event 901 or on 904 after a 903 has set the cache
 * flag. Server event 3 forwards its payload unchanged as a claim. The reply (4) sets the newbie
 * guide step and may remove the guide highlight. Client event 902 is passed on to activity 10 as
 * client event 1001.
 */
using UnityEngine;
using Common;
using Config;
using Network;
using UILogic;
using LitJson;
using Data;

namespace Logic
{
	public class ActivityXinShou : IActivityBase 
	{
		private class InitInfo
		{
			public uint state;
			public ActReward[] items;
			public ActReward[] tanks;
			public uint gold_multiple;
			public uint gold;
		}

		private struct ActReward
		{
			public uint id;
			public uint count;
		}

		private InitInfo m_init;
		/// <summary>
		/// This flag is set by OnCache and cleared after each successful show, so OnCheckCache
		/// reopens the popup at most once per 903.
		/// </summary>
		private bool m_cache;

		public ActivityXinShou() {}

		public void OnServerEvent(uint ent, string info)
		{
			switch (ent)
			{
			case 1:
				OnInit(info);
				break;
			case 3:
				OnGetReward(info);
				break;
			case 4:
				OnRewardBack(info);
				break;
			case 7:
				OnClose();
				break;
			}
		}

		public void OnClientEvent(uint ent, string info) 
		{
			switch(ent) 
			{
			case 901:
				OnUIShow();
				break;
			case 902:
				OnUIHide();
				break;
			case 903:
				OnCache();
				break;
			case 904:
				OnCheckCache();
				break;
			}
		}

		private void OnInit(string info)
		{
			m_init = JsonMapper.ToObject<InitInfo>(info);
		}

		private void OnGetReward(string info)
		{
			Common.Singleton<NetworkClient>.Instance.SendActivityMessage(9u, 3u, info);
		}

		private void OnRewardBack(string info)
		{
			// The reply is parsed but not inspected, so the guide step below is set and sent on
			// every reply.
			RewardBack result = JsonMapper.ToObject<RewardBack>(info);
			Common.Singleton<RoleBaseData>.Instance.NewbieGuideStep = 610u;
			BaseFormulaInfo conf = Singleton<ConfigManager>.Instance.BaseFormulaConfig.GetInfo();
			Common.Singleton<NetworkClient>.Instance.SendMsgSetNewbieGuideStep(Common.Singleton<RoleBaseData>.Instance.NewbieGuideStep);
			// The highlight panel is destroyed only when the low 16 bits of the normal step equal
			// the configured finish step.
			if(Common.Singleton<RoleBaseData>.Instance.NormalStepLow16Bit == conf.NewbieFinishStep)
			{
				Common.Singleton<UILogic.PopupManager>.Instance.NewbieGuidePopup.DestroyHighlightPanel();
			}
		}

		private void OnUIShow()
		{
			// Without an init payload there is nothing to show, so the popup stays closed and
			// m_cache keeps its value.
			if (m_init == null)
			{
				return;
			}
			MiniActivityInfo act = Singleton<ConfigManager>.Instance.MiniActivityConfig.GetInfo(9u);
			Common.Singleton<UILogic.PopupManager>.Instance.NewbieGiftPopup.SetTitle(act.title);
			Common.Singleton<UILogic.PopupManager>.Instance.NewbieGiftPopup.SetDesc(act.desc);
			// Items and tanks share one running slot index. With two items and one tank, the items
			// take slots 0 and 1 and the tank takes slot 2.
			int i = 0;
			foreach (ActReward item in m_init.items)
			{
				Common.Singleton<UILogic.PopupManager>.Instance.NewbieGiftPopup.SetItemReward(item.id, item.count, i++);
			}
			foreach (ActReward item in m_init.tanks)
			{
				Common.Singleton<UILogic.PopupManager>.Instance.NewbieGiftPopup.SetTankReward(item.id, item.count, i++);
			}
			Common.Singleton<UILogic.PopupManager>.Instance.NewbieGiftPopup.ShowAwardButton();
			Common.Singleton<UILogic.PopupManager>.Instance.NewbieGiftPopup.ActivityID = 9;
			Common.Singleton<UILogic.PopupManager>.Instance.NewbieGiftPopup.Show();

			m_cache = false;
		}

		private void OnUIHide()
		{
			Singleton<ActivityManager>.Instance.OnClientEvent(10, 1001, string.Empty);
		}

		private void OnCache()
		{
			m_cache = true;
		}

		private void OnCheckCache()
		{
			if (!m_cache)
			{
				return;
			}
			OnUIShow();
		}

		private void OnClose()
		{
		}

		private struct RewardBack
		{
			public bool ok;
		}
	}
}
