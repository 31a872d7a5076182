/*
 * One VIP level's reward row. FillData writes the rewards into the first goods slots in order,
 * tells the center helper how many slots to show, and then applies the mask. RefreshMaskVisible
 * leaves the goods unmasked only when the row's required VIP equals the player's current VIP;
 * UIVIPWelfare calls it again whenever the level changes.
 */
using UnityEngine;
using System.Collections.Generic;

namespace UILogic
{
    public class UIVIPWelfareItem : UIItemBase
    {
        public ItemCenterGO RewardItemCenterGO;
        public UIVIPWelfareGoodsItem[] GoodsArray;

        private int mReqVIP;
        private int mGoodsCount;

        public override void CheckWidgets()
        {
            // Each goods slot runs the same four setup calls, in the same order, that UIVIPWelfare
            // uses for whole rows.
            foreach(UIVIPWelfareGoodsItem info in GoodsArray)
            {
                info.CheckWidgets();
                info.Init();
                info.BindingEvent();
                info.Reset();
            }
        }

        public override void Init()
        {
            RewardItemCenterGO.Init();
        }

        public override void BindingEvent()
        {
        }

        public override void Reset()
        {
        }

        public void FillData(int reqVIP , List<RewardGoodsInfo> goodsList)
        {
            mReqVIP = reqVIP;
            mGoodsCount = goodsList.Count;

            int index = 0;
            foreach(RewardGoodsInfo info in goodsList)
            {
                GoodsArray[index++].FillRewardData(info);                
            }

            // index now equals the number of filled slots, which is goodsList.Count.
            RewardItemCenterGO.SetShowItem(index, 1);
            RefreshMaskVisible();
        }

        ///是否禁用物品
        public void RefreshMaskVisible()
        {
            bool bMaskVisible = true;
            if(mReqVIP == Common.Singleton<Data.RoleBaseData>.Instance.VIP)
            {
                bMaskVisible = false;
            }

            // Only the filled slots, counted by mGoodsCount, are masked or unmasked; the remaining
            // slots are left untouched.
            for(int index = 0; index < mGoodsCount; ++index)
            {
                UIVIPWelfareGoodsItem item = GoodsArray[index];
                item.MaskSprite.gameObject.SetActive(bMaskVisible);
            }
        }
    }
}
