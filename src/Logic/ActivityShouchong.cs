/*
 * Drives a first-purchase gift across the notice list, the gift panel and a main-screen icon. Init
 * parses the payload and builds either the pending view or the claimable view from its state.
 * StateChange either switches to the claimable view or tears everything down. The server's
 * GetReward event forwards the claim, and GetRewardBack removes the entry and icon on success.
 * Both view builders fill reward slots from m_init, so Init must have run first.
 */
using Common;
using UILogic;
using Network;

namespace Logic
{
	public class ActivityShouchong : IActivityBase
	{
		private struct InitInfo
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

		private enum State
		{
			Close = 0,
			Open = 1,
		}

		private enum SubState
		{
			Doing		= 0,
			Complate	= 1,
		}

		private struct StateInfo
		{
			public uint state;
			public uint sub_state;
			public uint gold;
		}

		private struct RewardBack
		{
			public bool ok;
		}

		/// <summary>
		/// InitInfo is a struct, so m_init is never null, but its items and tanks arrays stay null
		/// until Init parses real data; iterating them earlier throws.
		/// </summary>
		InitInfo m_init = new InitInfo();


		public ActivityShouchong()
		{
		}


		public void OnServerEvent( uint ent, string info )
		{
			ActivitySC msg_id = (ActivitySC)ent;
			switch(msg_id)
			{
			case ActivitySC.Init:
				{
					OnInit(info);
					break;
				}

			case ActivitySC.StateChange:
				{
					OnStateChange(info);
					break;
				}

			case ActivitySC.GetReward:
				{
					OnGetReward(info);
					break;
				}

			case ActivitySC.GetRewardBack:
				{
					OnRewardBack(info);
					break;
				}
			case ActivitySC.Close:
				{
					OnClose();
					break;
				}
			}
		}

		public void OnClientEvent( uint ent, string info )
		{
            
		}

		private void OnInit(string info)
		{
			m_init = LitJson.JsonMapper.ToObject<InitInfo>(info);

			// State 0 builds the pending view, 1 builds the claimable view, and any other value
			// leaves the UI untouched.
			if (m_init.state == (uint)SubState.Doing)
			{
				initDoingUI();
			}
			else if (m_init.state == (uint)SubState.Complate)
			{
				initComplateUI();
			}
		}

		private void initDoingUI()
		{
			if (Singleton<UIManager>.Instance.ActivityNoticeUI.GetActivityItem((uint)ActivityMsgId.Shouchong) == null)
			{
				Singleton<UIManager>.Instance.ActivityNoticeUI.AddActivityItem((uint)ActivityMsgId.Shouchong, (uint)emActivityParamId.ShouChong);
			}
			
			// nCount numbers slots across both loops: with two items and one tank, the items fill
			// slots 0 and 1 and the tank takes slot 2.
			int nCount = 0;
			foreach (var param in m_init.items)
			{
				Singleton<UIManager>.Instance.FirstRechargeGiftUI.SetItemReward((uint)param.id, uint.Parse(param.count.ToString()), nCount++);
			}

			foreach (var param in m_init.tanks)
			{
				Singleton<UIManager>.Instance.FirstRechargeGiftUI.SetTankReward((uint)param.id, uint.Parse(param.count.ToString()), nCount++);
			}
			
			Singleton<UIManager>.Instance.MainUI.FuncIconScript.SetFirstRechargeGiftVisible(true);
			Singleton<UIManager>.Instance.MainUI.FuncIconScript.SetFirstRechargeGiftEffectVisible(false);
			Singleton<UIManager>.Instance.FirstRechargeGiftUI.SetAwardState(false);
		}

		/// <summary>
		/// Fills slots the same way as initDoingUI, but the notice entry is created if missing and
		/// marked claimable, and the icon effect and award state are switched on.
		/// </summary>
		private void initComplateUI()
		{
			UIActivityItem item = Singleton<UIManager>.Instance.ActivityNoticeUI.GetActivityItem((uint)ActivityMsgId.Shouchong);
			if (item == null)
			{
				item = Singleton<UIManager>.Instance.ActivityNoticeUI.AddActivityItem((uint)ActivityMsgId.Shouchong, (uint)emActivityParamId.ShouChong);
			}
			item.SetCanAward(true);
			Singleton<UIManager>.Instance.ActivityNoticeUI.SetActivityEffect((uint)ActivityMsgId.Shouchong, true);
			
			int nCount = 0;
			foreach (var param in m_init.items)
			{
				Singleton<UIManager>.Instance.FirstRechargeGiftUI.SetItemReward((uint)param.id, uint.Parse(param.count.ToString()), nCount++);
			}
			
			foreach (var param in m_init.tanks)
			{
				Singleton<UIManager>.Instance.FirstRechargeGiftUI.SetTankReward((uint)param.id, uint.Parse(param.count.ToString()), nCount++);
			}
			Singleton<UIManager>.Instance.MainUI.FuncIconScript.SetFirstRechargeGiftVisible(true);
			Singleton<UIManager>.Instance.MainUI.FuncIconScript.SetFirstRechargeGiftEffectVisible(true);
			Singleton<UIManager>.Instance.FirstRechargeGiftUI.SetAwardState(true);
			
		}

		private void OnStateChange(string info)
		{
			StateInfo msg = new StateInfo();
			msg = LitJson.JsonMapper.ToObject<StateInfo>(info);
			// Close with sub_state 1 removes the entry and hides the icon, close with sub_state 0
			// changes nothing, and any other state rebuilds the claimable view.
			if (msg.state == (uint)State.Close)
			{
				if (msg.sub_state == (uint)SubState.Complate)
				{
					Singleton<UIManager>.Instance.ActivityNoticeUI.RemoveActivityItem((uint)ActivityMsgId.Shouchong);
					Singleton<UIManager>.Instance.MainUI.FuncIconScript.SetFirstRechargeGiftVisible(false);
				}
			}
			else
			{
				initComplateUI();
			}
		}

		private void OnGetReward(string info)
		{
			// The info sent by the server is forwarded unchanged as the claim payload.
			Singleton<NetworkClient>.Instance.SendActivityMessage((uint)ActivityMsgId.Shouchong, (uint)ActivityCS.GetReward, info);
		}

		private void OnRewardBack(string info)
		{
			// The Wait popup is hidden whether or not ok is true; on success the entry is removed,
			// the main UI is shown, and the gift icon is hidden.
			RewardBack msg = LitJson.JsonMapper.ToObject<RewardBack>(info);
			if (msg.ok)
			{
				Singleton<UIManager>.Instance.ActivityNoticeUI.RemoveActivityItem((uint)ActivityMsgId.Shouchong);
				Singleton<UIManager>.Instance.ShowUI(UIType.Main);
				Singleton<UIManager>.Instance.MainUI.FuncIconScript.SetFirstRechargeGiftVisible(false);
			}
			Singleton<PopupManager>.Instance.HidePopup(PopupType.Wait);
		}

		private void OnClose()
		{
			Singleton<UIManager>.Instance.ActivityNoticeUI.RemoveActivityItem((uint)ActivityMsgId.Shouchong);
			Singleton<UIManager>.Instance.MainUI.FuncIconScript.SetFirstRechargeGiftVisible(false);
		}
	}
}
