/*
 * Builds the rank rows once from the rank config and refills them each time the screen is shown.
 * CreateRankItems copies the config entries, sorts them and adds one prefab row per entry to the
 * grid, so mRankInfoList and mRankItemList stay index-aligned. FillData then writes each row's
 * widgets by child name and sets the header to the player's current rank. The close button returns
 * to the role info screen.
 */
using System.Collections.Generic;
using UnityEngine;
using Common;
using Config;
using Data;

namespace UILogic
{
    /// <summary>
    /// 军衔列表界面: every military rank of the rank config in level order, one row each (the
    /// RankItem prefab: icon, name, description, troop count and the needed role level), with
    /// the player's current rank marked. FillData runs whenever the role's base info arrives.
    /// </summary>
    public class UIRank : UIBase
    {
        public UIButton CloseButton;
        public UISprite CurRankSprite;
        public UILabel CurRankNameLabel;
        public UIGrid RankGrid;
        public UIScrollView RankScrollView;

        /// <summary>
        /// A row per rank, in level order.
        /// </summary>
        private List<GameObject> mRankItemList = new List<GameObject>();
        /// <summary>
        /// Holds the same number of entries as mRankItemList, in the same order. Both lists are
        /// filled only by CreateRankItems.
        /// </summary>
        private List<RankInfo> mRankInfoList = new List<RankInfo>();

        #region override function
        public override void CheckWidgets()
        {
        }

        public override void Init()
        {
        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(CloseButton.gameObject).onClick = OnClickClose;
        }

        public override void Reset()
        {
        }

        public override void Show()
        {
            base.Show();
            FillData();
            // Called after filling so the list opens at its start.
            RankScrollView.ResetPosition();
        }
        #endregion

        private void OnClickClose(GameObject go)
        {
            Singleton<UIManager>.Instance.ShowUI(UIType.RoleInfo);
        }

        /// <summary>
        /// 填充军衔数据
        /// </summary>
        public void FillData()
        {
            // Rows are built only on the first fill, so the rank config is read only once.
            if (mRankItemList.Count == 0)
            {
                CreateRankItems();
            }

            uint curRank = Singleton<RoleBaseData>.Instance.MilitaryRank;
            for (int i = 0; i < mRankInfoList.Count; ++i)
            {
                RankInfo info = mRankInfoList[i];
                Transform itemTrans = mRankItemList[i].transform;

                // Widgets are looked up by child name on every fill. The prefab must contain
                // children with exactly these names, or Find returns null and the GetComponent
                // call throws.
                UISprite iconSprite = itemTrans.Find("IconSprite").GetComponent<UISprite>();
                iconSprite.atlas = AllAtlas.Instance.GetAtlas(info.Icon);
                iconSprite.spriteName = info.Icon;
                itemTrans.Find("NameLabel").GetComponent<UILabel>().text = info.Name;
                itemTrans.Find("DesLabel").GetComponent<UILabel>().text = info.Des;
                itemTrans.Find("TroopsCountLabel").GetComponent<UILabel>().text = info.TroopsCount.ToString();
                itemTrans.Find("ReqLvlLabel").GetComponent<UILabel>().text = "Lv." + info.ReqRoleLvl;
                itemTrans.Find("CurRankSprite").gameObject.SetActive(info.ID == curRank);

                // If no rank matches curRank, the header keeps whatever it showed before.
                if (info.ID == curRank)
                {
                    CurRankSprite.atlas = AllAtlas.Instance.GetAtlas(info.Icon);
                    CurRankSprite.spriteName = info.Icon;
                    CurRankNameLabel.text = info.Name;
                }
            }
            // Asks the grid to lay the rows out again on its next update.
            RankGrid.repositionNow = true;
        }

        private void CreateRankItems()
        {
            mRankInfoList.AddRange(Singleton<ConfigManager>.Instance.RankConfig.GetInfoDict().Values);
            // List.Sort is unstable, so ranks that share a level have no fixed order between them.
            mRankInfoList.Sort(delegate(RankInfo x, RankInfo y)
            {
                return x.Level.CompareTo(y.Level);
            });

            UIItemPrefabInfo prefabInfo = Singleton<ConfigManager>.Instance.UIItemPrefabConfig.GetInfo();
            GameObject prefab = ResourcesManager.LoadPrefab(prefabInfo.RankItem);
            for (int i = 0; i < mRankInfoList.Count; ++i)
            {
                GameObject go = NGUITools.AddChild(RankGrid.gameObject, prefab);
                // Named by position so the grid keeps the level order.
                go.name = string.Format("RankItem{0:d3}", i);
                mRankItemList.Add(go);
            }
        }
    }
}
