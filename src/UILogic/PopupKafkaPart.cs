/*
 * Builds and shows a popup that lists part rewards in one of two modes. ShowPartReward makes one
 * grid item per given part and shows them all at once. ShowExploreReward copies config entries
 * with each received score, makes the items nearly invisible, and reveals them one at a time
 * through ShowSingle on a timer, scrolling so the newest one stays in view. The finish button
 * first skips to revealing every item and, on a later press, stops the timer and closes.
 * mItemIndex is shared by the timer callback and the finish button and tracks how far the reveal
 * has gone.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Common;
using Config;
using Logic;
using Protocol;

namespace UILogic
{
	public class PopupKafkaPart : PopupBase 
	{
		public UIScrollView ScrollView;
		public UIGrid Grid;
		public UIButton FinishButton;
		public UILabel DescLabel;
		public UISprite DragSprite;

		/// <summary>
		/// Count of items revealed so far in explore mode; a value of mPartItemList.Count or more
		/// means the reveal is complete.
		/// </summary>
		int mItemIndex = 0;
		/// <summary>
		/// Drag sprite position captured in Init, so SetPopupType can restore it after explore mode
		/// has moved the sprite to zero.
		/// </summary>
		Vector3 mDragSpritePos = Vector3.zero;

		/// <summary>
		/// Set by SetPopupType; controls whether a background click closes the popup and which
		/// description format AddItem passes to each item.
		/// </summary>
		public ECheckType mCheckType = ECheckType.PartReward;
		List<PopupKafkaPartItem> mPartItemList = new List<PopupKafkaPartItem>();

		public override void CheckWidgets()
		{

		}

		public override void Init()
		{
			mDragSpritePos = DragSprite.transform.localPosition;
		}

		public override void BindingEvent()
		{
			UIEventListenerEx.Get(mFullScreenSprite.gameObject).onClick = OnClickFullScreen;
			UIEventListenerEx.Get(FinishButton.gameObject).onClick = OnClickFinish;
		}

		public override void Reset()
		{

		}

		public override void RegisterEvent()
		{

		}

		public override void Show()
		{
			base.Show();

			// Resets the scroll bar to 0 on every show, before any reveal scrolling happens.
			ScrollView.verticalScrollBar.value = 0.0f;
		}
		// -----------------------------------------
		private void OnClickFullScreen(GameObject go)
		{
			// In explore mode a background click does nothing, so the finish button is the way to
			// close.
			if (mCheckType == ECheckType.PartReward)
			{
				Hide();
			}
		}

		private void OnClickFinish(GameObject go)
		{
			// Every item is already visible, so this press stops the timer and closes.
			if (mItemIndex >= mPartItemList.Count)
			{
				TimerManager.Instance.KillTimer(ShowSingle);

				Hide();
			}
			else
			{
				// Moving the index to the end makes any ShowSingle tick that still fires see a
				// finished reveal.
				mItemIndex = mPartItemList.Count;

				TimerManager.Instance.KillTimer(ShowSingle);

				ShowRewardInfo();

				// Only lists of more than three items are scrolled to the end (value 1).
				if(mPartItemList.Count > 3)
				{
					ScrollView.verticalScrollBar.value = 1.0f;
				}
			}
		}

		/// <summary>
		/// Part mode shows the description, hides the finish button and restores the drag sprite;
		/// explore mode does the reverse and moves the sprite to the origin.
		/// </summary>
		private void SetPopupType(ECheckType type)
		{
			mCheckType = type;

			// show
			if (mCheckType == ECheckType.PartReward)
			{
				DescLabel.gameObject.SetActive(true);
				FinishButton.gameObject.SetActive(false);
				DragSprite.transform.localPosition = mDragSpritePos;
			}
			else if (mCheckType == ECheckType.ExploreReward)
			{
				DescLabel.gameObject.SetActive(false);
				FinishButton.gameObject.SetActive(true);
				DragSprite.transform.localPosition = Vector3.zero;
			}
		}
		 
		private void DestroyAllItem()
		{
			foreach (var item in mPartItemList)
			{
				Destroy(item.gameObject);
			}
			mPartItemList.Clear();
		}

		/// <summary>
		/// Creates the configured item prefab under the grid and runs its setup calls in lifecycle
		/// order. It fills the item from mCheckType, so SetPopupType must run first.
		/// </summary>
		private void AddItem(KafkaPartInfo partInfo)
		{
			// UIItemPrefab
			UIItemPrefabInfo uiItemPrefabInfo = ConfigManager.Instance.UIItemPrefabConfig.GetInfo();

			GameObject goItemUI = NGUITools.AddChild(Grid.gameObject, ResourcesManager.LoadPrefab(uiItemPrefabInfo.KafkaPartItem));

			PopupKafkaPartItem partItem = goItemUI.GetComponent<PopupKafkaPartItem>();
			partItem.CheckWidgets();
			partItem.Init();
			partItem.BindingEvent();
			partItem.Reset();

			partItem.FillConfigInfo((uint)mCheckType, partInfo);

			mPartItemList.Add(partItem);
		}

		private void AddRewardInfo(List<KafkaPartInfo> partList)
		{
			// Earlier items are destroyed, so each show starts from an empty grid.
			DestroyAllItem();

			foreach (KafkaPartInfo kafkaPartInfo in partList)
			{
				AddItem(kafkaPartInfo);
			}

			Grid.repositionNow = true;
		}

		private void ShowRewardInfo()
		{
			foreach (var item in mPartItemList)
			{
				item.ItemSprite.alpha = 1.0f;
			} 

			Grid.repositionNow = true;
		}
		// -----------------------------------------
		public void ShowPartReward(List<KafkaPartInfo> partList)
		{
			// The mode is set before items are added because AddItem reads mCheckType.
			SetPopupType(ECheckType.PartReward);

			AddRewardInfo(partList);

			Show();
		}
		public void ShowExploreReward(ActivityKaFuKa.DrawBackParam[] rewardArray)
		{
			SetPopupType(ECheckType.ExploreReward);

			Dictionary<uint, KafkaPartInfo> dict = ConfigManager.Instance.KafkaPartConfig.GetInfoDict();
			List<KafkaPartInfo> drawbackList = new List<KafkaPartInfo>();
			foreach (var drawback in rewardArray)
			{
				// The indexer throws if a received index is missing from the part config.
				KafkaPartInfo info = dict[drawback.index];

				// A fresh copy holds the score in GoodsCount, so the shared config entry is left
				// unchanged.
				KafkaPartInfo kafkaPartInfo = new KafkaPartInfo();
				kafkaPartInfo.Index = info.Index;
				kafkaPartInfo.Group = info.Group;
				kafkaPartInfo.ID = info.ID;
				kafkaPartInfo.TankName = info.TankName;
				kafkaPartInfo.PartName = info.PartName;
				kafkaPartInfo.Count = info.Count;
				kafkaPartInfo.GoodsCount = drawback.score.ToString();
				
				drawbackList.Add(kafkaPartInfo);
			}
			
			AddRewardInfo(drawbackList);

			foreach (var item in mPartItemList)
			{
				// Items start nearly transparent; ShowSingle raises them one by one to full alpha.
				item.ItemSprite.alpha = 0.01f;
			}

			mItemIndex = 0;
			
			float ShowTimeInterval = (float)ConfigManager.Instance.KafkaFormulaConfig.GetInfo().ShowTimeInterval;
			// ShowSingle kills this timer once every item is shown.
			TimerManager.Instance.CreateTimer(ShowSingle, 0.5f, ShowTimeInterval);
			
			Show();
		}
		// -----------------------------------------
		private void ShowSingle(int deltaSeconds)
		{
			if (mItemIndex >= mPartItemList.Count)
			{
				TimerManager.Instance.KillTimer(ShowSingle);
				return;
			}

			mPartItemList[mItemIndex++].ItemSprite.alpha = 1.0f;

			// scrollview
			float ScrollViewHeight = mItemIndex * Grid.cellHeight - ScrollView.panel.height;

			if (ScrollViewHeight > 0.0f)
			{
				// In that example, offset = round(50 + 100) / 100 = 1 whole row. With 5 items, the
				// bar value is 100 / (500 - 250) = 0.4.
				uint offset = Convert.ToUInt32(ScrollViewHeight + Grid.cellHeight) / (uint)Grid.cellHeight;
				float Height = offset * Grid.cellHeight / (mPartItemList.Count * Grid.cellHeight - ScrollView.panel.height);
				ScrollView.verticalScrollBar.value = Height;
			}

			Grid.repositionNow = true;
		}
		// -----------------------------------------
		public enum ECheckType
		{
			/// <summary>
			/// These values are cast to uint and passed to PopupKafkaPartItem.FillConfigInfo to
			/// select the description format.
			/// </summary>
			PartReward = 1,
			ExploreReward = 2,
		}
	}
}
