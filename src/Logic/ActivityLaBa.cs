/*
 * Runs a slot-style draw activity. Init stores the payload and, if the notice entry is absent,
 * registers it and fully sets up the panel; if the entry exists, only the free flag is passed for
 * a daily reset. Single and ten-draw client requests send their own message id with an empty
 * payload. The reply either gives the panel the won id, count and isonce flag or shows an error
 * tip, and Close removes the notice entry.
 */
using Common;
using Network;
using UILogic;

namespace Logic
{
	public class ActivityLaBa : IActivityBase
	{
		public class InitInfo
		{
			public string bg_time;
			public string ed_time;
			public uint   price;
			public uint   ten_time;
			public bool free;
		}

		private struct RewardBack
		{
			public uint code;
			public bool isonce;
			public TankParam reward;
		}
		
		private struct TankParam
		{
			public uint id;
			public uint count;
		}
		
		private InitInfo m_init = null;

		
		public ActivityLaBa()
		{
		}
		
		
		public void OnServerEvent(uint ent, string info)
		{
			ActivitySC msg_id = (ActivitySC)ent;
			switch(msg_id)
			{
			case ActivitySC.Init:
			{
				OnInit(info);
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

		public void OnClientEvent(uint ent, string info)
		{
			ActivityCS msg = (ActivityCS)ent;
			switch(msg)
			{
				// The client event id is reused unchanged as the outgoing message id, so
				// GetReward_Once and GetReward_Ten must hold the values the server expects.
				case ActivityCS.GetReward_Once:
				{
					OnGetReward((uint)ActivityCS.GetReward_Once);
					break;
				}

				case ActivityCS.GetReward_Ten:
				{
					OnGetReward((uint)ActivityCS.GetReward_Ten);
					break;
				}
			}
		}
		
		private void OnInit(string info)
		{
			m_init = LitJson.JsonMapper.ToObject<InitInfo>(info);
			if (Singleton<UIManager>.Instance.ActivityNoticeUI.GetActivityItem((uint)ActivityMsgId.Laba) == null)
			{
				Singleton<UIManager>.Instance.ActivityNoticeUI.AddActivityItem((uint)ActivityMsgId.Laba, (uint)emActivityParamId.Laba);
				Singleton<UIManager>.Instance.TankSlotUI.InitUIInfo(m_init);
			}
			else
			{
				Singleton<UIManager>.Instance.TankSlotUI.DailyReset(m_init.free);
			}
		}
		
		private void OnGetReward(uint msg_id)
		{
			NetworkClient.Instance.SendActivityMessage((uint)ActivityMsgId.Laba, msg_id, string.Empty);
		}
		
		private void OnRewardBack(string info)
		{
			// reward holds a single id and count, which are passed along with isonce to the panel.
			RewardBack msg = LitJson.JsonMapper.ToObject<RewardBack>(info);
			if (msg.code == (uint)ActivityMsgErr.Laba_NoErr)
			{
				Singleton<UIManager>.Instance.TankSlotUI.AskSlotSuccess(msg.reward.id, msg.reward.count, msg.isonce);
			}
			else
			{
				FlyTips.ShowActivityErrorCode((uint)ActivitySC.GetRewardBack, msg.code);
			}
		}
		
		private void OnClose()
		{
			Singleton<UIManager>.Instance.ActivityNoticeUI.RemoveActivityItem((uint)ActivityMsgId.Laba);
		}
	}
}
