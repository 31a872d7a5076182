/*
 * Shows one buff type in an auto-centering list: FillData stores the type and effect id, sets the
 * icon and description, and fills up to three goods slots with mall goods linked to that type. The
 * item list and refreshes are handed to BuffInfoUI. When fewer than three goods match,
 * resource-store types get the quick-produce mall goods in the next slot, and other types hide
 * their unused slots.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Common;
using Config;
using Data;

namespace UILogic
{
    public class UIBuffGoodsItem : AutoCenterItem<UIBuffGoodsItem>
    {
        public UISprite mBuffIconSprite;
        public UILabel mDescLabel;
        public UILabel mBuffTimeLabel;
		public BuffGoodsGO[] mBuffGoodsGOArray;
		private const uint cBuffGoodsGOCount = 3;

        private uint mBuffType;
        private uint mEffectID;
        public uint EffectID { get { return mEffectID; } }

        /// <summary>
        /// Stores the scroll view and padding, then runs the base class lifecycle methods rather
        /// than this class's empty overrides.
        /// </summary>
        public override void InitAutoCenterItem(UIScrollView scrollView, float tablePaddingY)
        {
            this.mScrollView = scrollView;
            this.mTablePaddingY = tablePaddingY;

            base.CheckWidgets();
            base.Init();
            base.BindingEvent();
            base.Reset();
        }

        protected override List<UIBuffGoodsItem> GetAllItemList()
        {
            return UIManager.Instance.BuffInfoUI.GetBuffGoodsItemList();
        }

        protected override void RefreshAllItem()
        {
            UIManager.Instance.BuffInfoUI.RefreshAllItem();
        }

        public override void CheckWidgets()
        {
			foreach (BuffGoodsGO buffGoodsGO in mBuffGoodsGOArray)
			{
			}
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


		public void FillData(BuffTypeInfo buffTypeInfo)
		{
			mBuffType = buffTypeInfo.type;
			mEffectID = buffTypeInfo.effectID;
			mBuffIconSprite.atlas = AllAtlas.Instance.GetAtlas(buffTypeInfo.icon);
			mBuffIconSprite.spriteName = buffTypeInfo.icon;

			mDescLabel.text = buffTypeInfo.desc;

			FillGoodsData();
		}

		/// <summary>
		/// True when mBuffType equals the numeric value of any EResStoreType member.
		/// </summary>
		private bool IsResStoreType()
		{
			foreach (EResStoreType resStoreType in Enum.GetValues(typeof(EResStoreType)))
            {
                if (mBuffType == (uint)resStoreType)
                {
					return true;
				}
			}
			return false;
		}

		private void FillGoodsData()
		{
			// 数据
			List<BuffGoodsInfo> buffGoodsInfoList = Singleton<ConfigManager>.Instance.BuffGoodsConfig.GetInfoList();
			Dictionary<uint, MallGoodsInfo> mallGoodsInfoDict = Singleton<ConfigManager>.Instance.MallGoodsConfig.GetInfoDict();

			// 填充
			int goodsIndex = 0;
			// Each buff goods row of this type takes the next slot, using the first mall entry
			// whose ItemID matches; a row with no matching mall entry takes no slot.
			foreach (BuffGoodsInfo buffGoodsInfo in buffGoodsInfoList)
			{
				if (mBuffType == buffGoodsInfo.type)
				{
					foreach (MallGoodsInfo mallGoodsInfo in mallGoodsInfoDict.Values)
					{
						if (buffGoodsInfo.id == mallGoodsInfo.ItemID)
						{
							mBuffGoodsGOArray[goodsIndex++].FillData(mallGoodsInfo.ItemID, mallGoodsInfo.Index);
							break;
						}
					}
				}
			}

			// E.g. with one match, a resource-store type puts the quick-produce goods in slot 1
			// and leaves slot 2 as it was, while any other type hides slots 1 and 2.
			if (goodsIndex < cBuffGoodsGOCount)
			{
				if (IsResStoreType())
				{
					// 将迅速生产资源店的商城表中配置的商品填充进去
					MallGoodsInfo mallGoodsInfo = Singleton<ConfigManager>.Instance.MallGoodsConfig.GetInfo(Singleton<RoleBuffData>.Instance.QuickenProduceIndex);
					mBuffGoodsGOArray[goodsIndex].FillData(mallGoodsInfo.ItemID, mallGoodsInfo.Index);
				}
				else
				{
					for (int i = 0; i < mBuffGoodsGOArray.Length; i++)
					{
						if (i >= goodsIndex)
						{
							mBuffGoodsGOArray[i].gameObject.SetActive(false);
							continue;
						}
					}
				}
			}
		}


		public void SetOwnGoodsCount()
		{
			foreach (BuffGoodsGO buffGoodsGO in mBuffGoodsGOArray)
			{
				buffGoodsGO.SetOwnGoodsCount();
			}
		}

        /// <summary>
        /// surplusTime is formatted with Global.ToFormatSeconds; StopBuff clears this label
        /// instead.
        /// </summary>
        public void SetBuffTime(long surplusTime)
        {
            mBuffTimeLabel.text = Global.ToFormatSeconds(surplusTime);
        }

		public void StopBuff()
		{
			mBuffTimeLabel.text = string.Empty;
		}
    }
}
