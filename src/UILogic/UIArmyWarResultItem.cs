/*
 * Shows one result block: a title above a vertical stack of reward rows. InitItem stores the
 * block's point count and connect-line flag, hides the earlier rows and adds a placeholder row
 * whose ArmyID is 0. FillData takes a row from GetRewardItemIndex, which reuses a free row or
 * creates a new one, places it below the title and grows the background to fit. AdjustItemWidth
 * passes a new width to the background and to the active rows.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Common;
using Config;
using Data;

namespace UILogic
{
    public class UIArmyWarResultItem : UIItemBase
    {
        public UISprite ItemGroundSprite;
        public UISprite TitleGroundSprite;
        public UILabel TitleLabel;

        private int mPointCount;
        private bool mIsPointConnectLine;
        private List<UIArmyWarRewardItem> mRewardItemList = new List<UIArmyWarRewardItem>();

        public int PointCount
        {
            get
            {
                return mPointCount;
            }
        }

        public bool IsPointConnectLine
        {
            get
            {
                return mIsPointConnectLine;
            }
        }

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

        /// <summary>
        /// Returns the first row that has ArmyID 0 or is inactive. If none qualifies, it
        /// instantiates the reward prefab under this object, runs CheckWidgets, Init, BindingEvent
        /// and Reset in that order, appends the row and returns the last index.
        /// </summary>
        private int GetRewardItemIndex()
        {
            for (int index = 0; index < mRewardItemList.Count; ++index)
            {
                UIArmyWarRewardItem item = mRewardItemList[index];
                if (item.ArmyID == 0 || !BitUnity.GetActiveSelf(item.gameObject))
                {
                    return index;
                }
            }

            UIItemPrefabInfo itemPrefabInfo = ConfigManager.Instance.UIItemPrefabConfig.GetInfo();
            GameObject itemGO = NGUITools.AddChild(this.gameObject, ResourcesManager.LoadPrefab(itemPrefabInfo.ArmyWarRewardItem));
            UIArmyWarRewardItem rewardItem = itemGO.GetComponent<UIArmyWarRewardItem>();
            rewardItem.CheckWidgets();
            rewardItem.Init();
            rewardItem.BindingEvent();
            rewardItem.Reset();
            mRewardItemList.Add(rewardItem);

            return mRewardItemList.Count - 1;
        }

        private void HideAllRewardItem()
        {
            for (int index = 0; index < mRewardItemList.Count; ++index)
            {
                mRewardItemList[index].gameObject.SetActive(false);
            }
        }

        public void InitItem(ArmyWarResultInfo info)
        {
            mPointCount = info.PointCount;
            // Any non-zero config value counts as connected.
            mIsPointConnectLine = info.IsPointConnectLine != 0 ? true : false;
            TitleLabel.text = info.Title;
            HideAllRewardItem();

            // The placeholder row has no army, so its label shows the nil string. Its rewards
            // follow the block's point count and connect-line flag.
            ArmyWarResultData data = new ArmyWarResultData();
            data.ArmyID = 0;
            data.ArmyName = string.Empty;
            data.PointIsConnectLine = mIsPointConnectLine;

            FillData(data, mPointCount);
        }

        public void FillData(ArmyWarResultData data, int pointCount)
        {
            gameObject.SetActive(true);

            int rewardItemIndex = GetRewardItemIndex();

            Vector3 localPos = Vector3.zero;
            UIArmyWarRewardItem rewardItem = mRewardItemList[rewardItemIndex];
            // Example: title height 40, row height 30 and a list of 3 rows give y = -(40 + 2*30 +
            // 30/2) = -115, the centre of the third slot below the title. The division by 2 is an
            // integer division.
            localPos.y = Convert.ToSingle(-(TitleGroundSprite.height + (mRewardItemList.Count - 1) * rewardItem.Height + rewardItem.Height / 2));
            rewardItem.transform.localPosition = localPos;
            rewardItem.FillData(rewardItemIndex, data, pointCount);
            // With the numbers above, the background becomes 40 + 30*3 + 2 = 132 high.
            ItemGroundSprite.height = TitleGroundSprite.height + rewardItem.Height * mRewardItemList.Count + 2;
        }

        public void AdjustItemWidth(int itemWidth)
        {
            ItemGroundSprite.width = itemWidth;
            for (int index = 0; index < mRewardItemList.Count; ++index)
            {
                UIArmyWarRewardItem rewardItem = mRewardItemList[index];
                if (BitUnity.GetActiveSelf(rewardItem.gameObject))
                {
                    rewardItem.AdjustItemWidth(itemWidth);
                }
            }
        }
    }
}
