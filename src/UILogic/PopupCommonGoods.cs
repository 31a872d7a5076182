/*
 * Lists reward items in a scrolling grid, with or without a title. ShowLimitBuyGoods takes the
 * title and reward list from a box's config, while ShowCommonGoods takes a ready list and hides
 * the title. Both rebuild the grid through FillGoodsInfo and then show the popup through
 * PopupManager.
 */
using Common;
using Config;
using System.Collections.Generic;
using UnityEngine;

namespace UILogic
{
#region PopupCommonGoods -- 公共物品展示界面
    public class PopupCommonGoods : PopupBase
    {
        // 公共界面特有的,有标题显示
        public UILabel TitleLabel;
        public UIScrollView ScrollView;
        public UIGrid Grid;

        /// <summary>
        /// Tracks every item created, so the next fill can destroy them all before adding new ones.
        /// </summary>
        private List<GameObject> mItemGOList = new List<GameObject>();


        #region 函数

        //检查控件合法性
        public override void CheckWidgets()
        {

        }

        //初始化控件
        public override void Init()
        {
        }

        //绑定控件事件
        public override void BindingEvent()
        {
            UIEventListenerEx.Get(mFullScreenSprite.gameObject).onClick = OnClickFullScreen;
        }

        //重置界面数据
        public override void Reset()
        {

        }

        //注册消息监听器
        public override void RegisterEvent()
        {

        }

        #endregion

        public override void Show()
        {
            base.Show();
            // Sets the vertical scrollbar to its midpoint each time the popup shows.
            ScrollView.verticalScrollBar.value = 0.5f;
        }

        // 添加一个奖励物品
        private void AddItem(RewardGoodsInfo info)
        {
            UIItemPrefabInfo prefabInfo = ConfigManager.Instance.UIItemPrefabConfig.GetInfo();
            GameObject goodsItemGO = NGUITools.AddChild(Grid.gameObject, ResourcesManager.LoadPrefab(prefabInfo.CommonGoodsItem));
            CommonGoodsScript goodsItemScript = goodsItemGO.GetComponent<CommonGoodsScript>();
            // Each item goes through the same setup steps as a popup, in this order, before its
            // data is filled.
            goodsItemScript.CheckWidgets();
            goodsItemScript.Init();
            goodsItemScript.BindingEvent();
            goodsItemScript.Reset();
            goodsItemScript.FillData(info);
            mItemGOList.Add(goodsItemGO);
        }

        // 销毁所有ITEM
        private void DestroyAllItem()
        {
            foreach (GameObject go in mItemGOList)
            {
                Destroy(go);
            }

            mItemGOList.Clear();
        }

        // 有道具信息的显示
        private void FillGoodsInfo(List<RewardGoodsInfo> goodsList)
        {
            DestroyAllItem();

            foreach (RewardGoodsInfo info in goodsList)
            {
                AddItem(info);
            }

            // Flags the grid to lay out the new children on its next update.
            Grid.repositionNow = true;
        }

        //显示限时购买的物品(可以配置按物品的ID显示)
        public void ShowLimitBuyGoods(uint boxID)
        {
            TitleLabel.gameObject.SetActive(true);
            //获取物品名称信息
            ItemInfo itemInfo = ConfigManager.Instance.ItemConfig.GetInfo(boxID);
            TitleLabel.text = itemInfo.Name;
            //根据物品ID获取限时购买物品信息
            LimitBuyInfo info = ConfigManager.Instance.LimitBuyConfig.GetInfo(boxID);
            // 道具
            List<RewardGoodsInfo> goodsList = Global.GetPropList(info.GetProp, '=', ';');
            // 设置ITEM信息
            if (goodsList != null)
            {
                // Rewards are parsed from the box's GetProp string using '=' and ';' as
                // separators. When no list results, the grid keeps its earlier items.
                FillGoodsInfo(goodsList);
            }

            PopupManager.Instance.ShowPopup(PopupType.CommonGoods);
        }

        // 有道具信息的显示
        public void ShowCommonGoods(List<RewardGoodsInfo> goodsList)
        {
            // The title is only used for limit-buy boxes, so it is hidden for a plain list.
            TitleLabel.gameObject.SetActive(false);

            // 设置ITEM信息
            FillGoodsInfo(goodsList);
            
            PopupManager.Instance.ShowPopup(PopupType.CommonGoods);
        }
    }
#endregion
}
