/*
 * Shows a scrolling list of reward goods as a popup. ShowCommonGoods hides the title, destroys the
 * item objects from the last call, creates one CommonGoodsScript item per entry and asks the popup
 * manager to display the popup. Show also resets the vertical scroll bar. Both the full-screen
 * sprite and the OK button are wired to OnClickFullScreen.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using Config;

namespace UILogic
{
    public class PopupRewardGoods : PopupBase
    {
        public UILabel TitleLabel;
        public UIScrollView ScrollView;     //controller ScrollView
        public UIGrid Grid;         //reposition
        public GameObject OkBtn;
        public UILabel Oklabel;
        private bool IsReward;

        /// <summary>
        /// Item objects created by AddItem; they are destroyed and the list is cleared before each
        /// refill.
        /// </summary>
        private List<GameObject> mItemGOList = new List<GameObject>();


        public bool getReward{set { IsReward = value; } get {return IsReward;}}
        

        public override void CheckWidgets()
        {
        }

        public override void Init()
        {
        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(mFullScreenSprite.gameObject).onClick = OnClickFullScreen;
            UIEventListenerEx.Get(OkBtn).onClick = OnClickFullScreen;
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
            // Runs after the base Show, putting the vertical scroll bar at 0.5 every time the
            // popup opens.
            ScrollView.verticalScrollBar.value = 0.5f;
        }


        void AddItem(RewardGoodsInfo info)
        {
            UIItemPrefabInfo itemPrefabInfo = ConfigManager.Instance.UIItemPrefabConfig.GetInfo();
            GameObject item = NGUITools.AddChild(Grid.gameObject, Common.ResourcesManager.LoadPrefab(itemPrefabInfo.CommonGoodsItem));
            CommonGoodsScript script = item.GetComponent<CommonGoodsScript>();
            script.CheckWidgets();
            script.Init();
            script.BindingEvent();
            script.Reset();

            script.FillData(info);
            mItemGOList.Add(item);
        }

        void DestroyAllItem()
        {
            foreach(GameObject go in mItemGOList)
            {
                UnityEngine.Object.Destroy(go);
            }
            mItemGOList.Clear();
        }

        /// <summary>
        /// Clears the old items first, then adds one per entry, then flags the grid to lay them out
        /// again once.
        /// </summary>
        void FillGoodsInfo(List<RewardGoodsInfo> goodsList)
        {
            DestroyAllItem();

            foreach(RewardGoodsInfo info in goodsList)
            {
                AddItem(info);
            }

            Grid.repositionNow = true;
        }

        public void ShowCommonGoods(List<RewardGoodsInfo> goodsList)
        {
            TitleLabel.gameObject.SetActive(false);

            FillGoodsInfo(goodsList);

            PopupManager.Instance.ShowPopup(PopupType.RewardGoods);
        }

    }
}
