/*
 * Popup for claiming one level reward as either QCoins or Gold. ShowAwardInfo stores the reward
 * index and fills the labels. Each award button opens a confirmation in the shared two-button
 * popup. The confirmed handler records the choice in mAwardType and sends client event 11 with
 * code 1101 or 1102 and the index. AwardSuccess later reads mAwardType to choose its message, so
 * it depends on that confirm step having run. Claiming QCoins also requires EditDataPopup to
 * report complete data.
 */
using UnityEngine;
using UILogic;
using Config;

namespace UILogic
{
	public class PopupAwardSelect : PopupBase
	{
		public enum EAwardType
		{
			QCoins,
			Gold,
		}

		public UIButton mCloseButton;
		public UILabel mQQLabel;
		public UILabel mQCoinsLabel;
		public UILabel mGoldLabel;
		public UIButton mAwardQCoinsButton;
		public UIButton mAwardGoldButton;
		public UIButton mModifyDataButton;
		
		/// <summary>
		/// Reward Idx from the last ShowAwardInfo call, sent as text with the claim request.
		/// </summary>
		private uint mAwardIndex;
		/// <summary>
		/// Holds an EAwardType cast to uint and is set by whichever confirmed claim handler ran.
		/// </summary>
		private uint mAwardType;
		
		public override void CheckWidgets()
		{
		}
		
		public override void Init()
		{

		}
		
		public override void BindingEvent()
		{
			UIEventListenerEx.Get(mCloseButton.gameObject).onClick = OnClickClose;
			UIEventListenerEx.Get(mAwardQCoinsButton.gameObject).onClick = OnClickAwardQCoins;
			UIEventListenerEx.Get(mAwardGoldButton.gameObject).onClick = OnClickAwardGold;
			UIEventListenerEx.Get(mModifyDataButton.gameObject).onClick = OnClickModifyData;
		}
		
		public override void Reset()
		{
			
		}
		
		public override void RegisterEvent()
		{
			
		}
		
		private void OnClickClose(GameObject go)
		{	
			this.Hide();
		}

		private void OnClickAwardQCoins(GameObject go)
		{
			// Incomplete data stops the claim here: DataIsComplete shows a warning and opens the
			// edit popup instead of the confirmation.
			if (DataIsComplete())
			{
				SingleInfo singleInfo = ConfigManager.Instance.SingleConfig.GetInfo();
				PopupManager.Instance.TwoButtonPopup.BindingComfirm(
					(UIEventListener.VoidDelegate)PopupAwardQCoins);
				PopupManager.Instance.TwoButtonPopup.ShowTips(
					singleInfo.isComfirmAwardQCoins,
					singleInfo.realRewardTips
				);
			}
		}
		
		private void OnClickAwardGold(GameObject go)
		{
			SingleInfo singleInfo = ConfigManager.Instance.SingleConfig.GetInfo();
			// Gold needs no data check, and its confirmation has an empty second line.
			PopupManager.Instance.TwoButtonPopup.BindingComfirm(
				(UIEventListener.VoidDelegate)PopupAwardGold);
			PopupManager.Instance.TwoButtonPopup.ShowTips(
				singleInfo.isComfirmAwardGold,
				string.Empty
			);
		}
		
		private void OnClickModifyData(GameObject go)
		{
			PopupManager.Instance.ShowPopup(PopupType.EditData);
		}
		
		private void PopupAwardQCoins(GameObject go)
		{
			mAwardType = (uint)EAwardType.QCoins;
			// Both this popup and the confirmation are hidden before the request goes out.
			this.Hide();
			PopupManager.Instance.HidePopup(PopupType.TwoButton);
			// 发送领取服务器请求
			Common.Singleton<Logic.ActivityManager>.Instance.OnClientEvent(11u, 1101, mAwardIndex.ToString());
		}
		
		private void PopupAwardGold(GameObject go)
		{
			mAwardType = (uint)EAwardType.Gold;
			this.Hide();
			PopupManager.Instance.HidePopup(PopupType.TwoButton);
			// 发送领取服务器请求
			Common.Singleton<Logic.ActivityManager>.Instance.OnClientEvent(11u, 1102, mAwardIndex.ToString());
		}
		
		private bool DataIsComplete()
		{
			if (!PopupManager.Instance.EditDataPopup.DataIsComplete())
			{
				SingleInfo singleInfo = ConfigManager.Instance.SingleConfig.GetInfo();
				FlyTips.ShowWarming(singleInfo.completeDataTips);
				PopupManager.Instance.ShowPopup(PopupType.EditData);
				return false;
			}
			return true;
		}

		public void ShowAwardInfo(LvlRewardInfo info)
		{
			mAwardIndex = info.Idx;
			base.Show();

			// 玩家QQ
			string qq = PopupManager.Instance.EditDataPopup.QQ;
			// Only an empty value is replaced, with the configured placeholder; a filled value is
			// not written to the label here, and SetQQ is the way to set it.
			if (qq == string.Empty)
			{
				SingleInfo singleInfo = ConfigManager.Instance.SingleConfig.GetInfo();
				SetQQ(singleInfo.EmptyStr);
			}

			// 奖励
			mQCoinsLabel.text = "x" + info.RewardQB;
			// Both counts are prefixed with x, so a RewardGold of 500 shows as x500.
			mGoldLabel.text = "x" + info.RewardGold;
		}

		public void SetQQ(string qq)
		{
			mQQLabel.text = qq;
		}

		public void AwardSuccess(uint awardIndex)
		{
			this.Hide();
			PopupManager.Instance.HidePopup(PopupType.Wait);
			UIManager.Instance.SevenDaysAwardUI.AwardSuccess(awardIndex);

			SingleInfo singleInfo = ConfigManager.Instance.SingleConfig.GetInfo();
			switch (mAwardType)
			{
			case (uint)EAwardType.QCoins:
				FlyTips.ShowSingle(singleInfo.awardRealSuccessTips);
				break;
			case (uint)EAwardType.Gold:
				// The gold amount is looked up again in config by awardIndex and formatted into
				// the tip.
				uint value = ConfigManager.Instance.LvlRewardConfig.GetInfo(awardIndex).RewardGold;
				FlyTips.ShowSingle(string.Format(singleInfo.awardGoldSuccessTips, value));
				break;
			default:
				Common.Output.Error(string.Format("PopupAwardSelect.AwardSuccess(), mAwardType={0} is error", mAwardType));
				break;
			}
		}
	}
}
