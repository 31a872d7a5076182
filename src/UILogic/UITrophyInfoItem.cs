/*
 * Fills a rewards panel from a SpoilsInfo: one award item under the grid for experience, one for
 * prestige and one for each goods entry. When none is present it shows the no-reward label
 * instead. Each item is built from the prefab named in config and set up in the same call order as
 * other UIItemBase items.
 */
using System.Collections.Generic;
using UnityEngine;
using Data;
using Config;
using Common;

namespace UILogic
{
    public class UITrophyInfoItem : UIItemBase
    {
        public UILabel mNoTrophyTipsLabel;
        public UIGrid mGrid;
        public override void CheckWidgets()
        { }
        public override void Init()
        { }
        public override void BindingEvent()
        {}

        public override void Reset()
        {}

        /// <summary>
        /// Experience and prestige are added only when above zero, each with a fixed item id; every
        /// listed goods entry is added with its own id and count.
        /// </summary>
        public void FillData(SpoilsInfo info)
        {
            bool hasTrophy = false;
            if (info.Exp > 0)
            {
                hasTrophy = true;
                AddTrophyItem(EGoodsType.Exp, 1u, info.Exp);
            }

            if (info.Prestige > 0)
            {
                hasTrophy = true;
                AddTrophyItem(EGoodsType.Prestige, 2u, info.Prestige);
            }

            List<BaseGoods> list = info.GetItemsList();
            if (list.Count > 0)
            {
                hasTrophy = true;
                foreach (BaseGoods item in list)
                {
                    AddTrophyItem(EGoodsType.Prop, item.ID, (uint)item.Count);
                }
            }
            mNoTrophyTipsLabel.gameObject.SetActive(!hasTrophy);
        }

        private void AddTrophyItem(EGoodsType goodsType, uint itemID, uint count)
        {
            UIItemPrefabInfo info = Singleton<ConfigManager>.Instance.UIItemPrefabConfig.GetInfo();
            GameObject gameObject = NGUITools.AddChild(mGrid.gameObject, ResourcesManager.LoadPrefab(info.TrophyItem));
            UIAwardItem ui = gameObject.GetComponent<UIAwardItem>();
            ui.CheckWidgets();
            ui.Init();
            ui.BindingEvent();
            ui.Reset();
            ui.FillAwardData(goodsType, itemID, count);
            // Repositions after each added item so the grid lays out the new child.
            mGrid.repositionNow = true;
        }
    }
}
