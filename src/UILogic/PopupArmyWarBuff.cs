/*
 * Popup listing army-war buffs. Init builds one grid item per configured buff, and FillData pours
 * the role's buff data into those items by position. UpBuffSuccess updates only the item whose
 * Index matches the upgraded buff. Both close targets hide the popup, and Show scrolls the list
 * back to the top.
 */
using UnityEngine;
using UILogic;
using Data;
using Config;
using System.Collections.Generic;
using Common;

namespace UILogic
{
	public class PopupArmyWarBuff : PopupBase
	{
		public GameObject CloseGO;
		public ArmyWarBuffGrid GridScript;

		public override void CheckWidgets()
		{
		}

		public override void Init()
		{
            InitBuffInfo();
		}
		
		public override void BindingEvent()
		{
			UIEventListenerEx.Get(mFullScreenSprite.gameObject).onClick = OnClickClose;
			UIEventListenerEx.Get(CloseGO).onClick = OnClickClose;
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

            GridScript.ScrollToEdge(EListEdge.Top, 0);
		}

		private void OnClickClose(GameObject go)
		{	
			this.Hide();
		}

		private void InitBuffInfo()
		{
			List<ArmyWarBuffInfo> buffInfoList = ConfigManager.Instance.ArmyWarBuffConfig.GetInfoList();

			UIItemPrefabInfo itemInfo = ConfigManager.Instance.UIItemPrefabConfig.GetInfo();
			GridScript.InitItemPrefabPath(itemInfo.ArmyWarBuffItem);
			// Items are created before the loop so that ItemList holds an entry for each config
			// buff, in config order.
			GridScript.ExpandCreateItem(buffInfoList.Count);

			int index = 0;
			foreach (var buffInfo in buffInfoList)
			{
				UIArmyWarBuffItem item = GridScript.ItemList[index++];
				item.InitBuffInfo(buffInfo);
			}
		}

		public void FillData()
		{
			// Data is matched to items by position, so this list must follow the config order and
			// be no longer than ItemList.
			List<RoleArmyWarBuffData> buffDataList = ArmyWarData.Instance.GetBuffDataList();
			int index = 0;
			foreach (var buffData in buffDataList)
			{
				UIArmyWarBuffItem item = GridScript.ItemList[index++];
				item.FillData(buffData);
			}
		}

		public void UpBuffSuccess(uint index, uint lvl)
		{
			// The wait popup is hidden and the tip shown first, so both happen even when no item
			// matches.
			PopupManager.Instance.HidePopup(PopupType.Wait);

            SingleInfo singleInfo = ConfigManager.Instance.SingleConfig.GetInfo();
            FlyTips.ShowSingle(singleInfo.ArmyWarUpBuffSuccessTips);

			for (int i=0; i<GridScript.ItemList.Count; i++)
			{
				UIArmyWarBuffItem item = GridScript.ItemList[i];
				if (index == item.Index)
				{
					item.UpBuffSuccess(lvl);
					return;
				}
			}
			// Reached only when no item carries the given index; the success tip has already been
			// shown by this point.
			Output.Error(string.Format("PopupArmyWarBuff.UpBuffSuccess(), index={0} is error", index));
		}
	}
}
