/*
 * Panel for a limited-time purchase activity. InitUIInfo shows the start and end times and builds
 * one UILimitBuyItem per goods entry under the grid, using the same four setup calls as panels
 * before filling each item. BuyGoodsSuccess routes a purchase confirmation to the item with the
 * matching index. Purchases sent from an item open a Wait popup, which BuyGoodsSuccess hides.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Logic;
using Config;
using Common;

namespace UILogic
{
    /// <summary>
    /// 名称：限时抢购界面
    /// 描述：
    /// 功能：
    /// </summary>
    public class UILimitBuy : UIBase
    {
        // = Biding Start =
        public UIButton CloseButton;
        public UILabel DateLabel;
        public UIButton TipsButton;
        public UIScrollView ScrollView;
        public UIGrid Grid;
        // = Biding End =

        /// <summary>
        /// item链表
        /// </summary>
        private List<UILimitBuyItem> mLimitBuyItemList = new List<UILimitBuyItem>();

        #region 继承UIBase
        public override void CheckWidgets()
        {
        }

        public override void Init()
        {
        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(CloseButton.gameObject).onClick = OnClickClose;
            UIEventListenerEx.Get(TipsButton.gameObject).onClick = OnClickTips;
        }

        public override void Reset()
        {
        }

        public override void RegisterEvent()
        {
        }

        public override void Hide()
        {
            ScrollView.verticalScrollBar.value = 0;
            base.Hide();
        }
        #endregion 继承UIBase

        /// <summary>
        /// 点击关闭
        /// </summary>
        private void OnClickClose(GameObject go)
        {
            UIManager.Instance.ShowUI(UIType.ActivityNotice);
        }

        /// <summary>
        /// 点击提示
        /// </summary>
        private void OnClickTips(GameObject go)
        {
            SingleInfo info = ConfigManager.Instance.SingleConfig.GetInfo();
            PopupManager.Instance.TipsPopup.ShowTips(info.LimitBuyTips);
        }

        /// <summary>
        /// 添加item
        /// </summary>
        private void AddItem(ActivityXianGou.RoleGoodParam goodsInfo)
        {
            UIItemPrefabInfo prefabInfo = ConfigManager.Instance.UIItemPrefabConfig.GetInfo();
            // The item prefab named by LimitBuyItem is created under the grid so UIGrid can lay it
            // out after repositionNow is set.
            GameObject go = NGUITools.AddChild(Grid.gameObject, ResourcesManager.LoadPrefab(prefabInfo.LimitBuyItem));
            UILimitBuyItem item = go.GetComponent<UILimitBuyItem>();
            item.CheckWidgets();
            item.Init();
            item.BindingEvent();
            item.Reset();

            item.FillData(goodsInfo);

            mLimitBuyItemList.Add(item);
        }

        /// <summary>
        /// 清楚所有item
        /// </summary>
        private void DestroyAllItem()
        {
            foreach(var item in mLimitBuyItemList)
            {
                GameObject.Destroy(item.gameObject);
            }

            mLimitBuyItemList.Clear();
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        public void InitUIInfo(ActivityXianGou.InitInfo initInfo)
        {
            // Existing items are destroyed only when new goods arrive. An empty goods array keeps
            // the previous list and adds nothing.
            if(initInfo.goods.Length > 0)
            {
                DestroyAllItem();
            }
            
            // The start and end times are joined with '-' exactly as received, with no formatting.
            DateLabel.text = initInfo.bg_time + "-" + initInfo.ed_time;

            foreach (var info in initInfo.goods)
            {
                AddItem(info);
            }

            Grid.repositionNow = true;
        }

        /// <summary>
        /// 购买成功
        /// </summary>
        public void BuyGoodsSuccess(uint index)
        {
            // Hides the Wait popup opened by UILimitBuyItem.PopupComfirmBuy and shows the success
            // tip before the lookup, so both happen even when no item matches.
            PopupManager.Instance.HidePopup(PopupType.Wait);
            SingleInfo info = ConfigManager.Instance.SingleConfig.GetInfo();
            FlyTips.ShowSingle(info.buyGoodsSuccess);

            foreach (var item in mLimitBuyItemList)
            {
                // Matched by the goods index each item stored in FillData; only the first match
                // records the purchase.
                if(index == item.Index)
                {
                    item.BuyGoodsSuccess();
                    return;
                }
            }

            Output.Error(string.Format("UILimitBuy.BuyGoodsSuccess(), index={0} is error", index));
        }
    }
}
