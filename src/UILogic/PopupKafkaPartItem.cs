/*
 * Fills one reward row. The icon and background come from the item config entry for the part's ID,
 * and the description is formatted from the formula config according to the mode value
 * PopupKafkaPart passes in.
 */
using System;
using UnityEngine;
using Config;
using UILogic;
using Common;

namespace UILogic
{
	public class PopupKafkaPartItem : UIItemBase
	{
		public UISprite ItemSprite;
		public UISprite IconSprite;
		public UISprite GroundSprite;
		public UILabel DescLabel;

		public override void CheckWidgets()
		{

		}

		public override void Init()
		{

		}

		public override void BindingEvent()
		{

		}

		public override void Reset()
		{

		}

		public void FillConfigInfo(uint checkType, KafkaPartInfo partInfo)
		{
			// 从道具表获取图标
			ItemInfo itemInfo = ConfigManager.Instance.ItemConfig.GetInfo(partInfo.ID);
			IconSprite.atlas = AllAtlas.Instance.GetAtlas(itemInfo.icon);
			IconSprite.spriteName = itemInfo.icon;
			GroundSprite.atlas = AllAtlas.Instance.GetAtlas(itemInfo.iconbg);
			GroundSprite.spriteName = itemInfo.iconbg;

			// 从卡表获取描述
			KafkaFormulaInfo formulaInfo = ConfigManager.Instance.KafkaFormulaConfig.GetInfo();

			// A checkType matching neither mode leaves DescLabel unchanged.
			if (checkType == (uint)PopupKafkaPart.ECheckType.PartReward)
			{
				DescLabel.text = string.Format(formulaInfo.RewardItemDesc, partInfo.PartName, partInfo.Count, partInfo.GoodsCount);
			}
			else if (checkType == (uint)PopupKafkaPart.ECheckType.ExploreReward)
			{
				// A tank name stored as the literal text "null" is shown as empty. In explore mode
				// the tank name is the first format argument.
				string TankName = (partInfo.TankName != "null") ? partInfo.TankName : string.Empty;

				DescLabel.text = string.Format(formulaInfo.ExploreRewardDesc, TankName, partInfo.PartName, partInfo.Count, partInfo.GoodsCount);
			}

		}

	}
}
