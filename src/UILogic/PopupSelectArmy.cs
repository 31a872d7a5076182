/*
 * Lists the tanks not yet placed in a formation, lets the player pick one and set a count with a
 * slider, and hands the choice to the formation screen chosen by mSetTroopTarget.
 * ShowSelectArmyData fills and filters the global tank dictionary, builds one item per tank and
 * opens the popup; the first item built becomes the default selection at its full count.
 * SetCountSliderProgress switches the selection and UpdateSelectedTankCount follows the slider,
 * together keeping the selected ID, count, label and item counts in step. Every closing path calls
 * Reset afterwards, clearing the selection and destroying all items so the next show rebuilds from
 * empty.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using Common;
using Config;
using Data;

namespace UILogic
{
    /// <summary>
    /// 选兵弹出界面
    /// </summary>
    public class PopupSelectArmy : PopupBase
    {
        public UIButton  mCloseButton;
        public UIButton  mComfirmButton;
        public UIGrid    mGrid;
        public UIScrollView mScrollView;
        public SliderGO  mCountSliderGO;
        public UILabel   mSelectTankCountLabel;

        public GameObject NewbieHighlightComfirm;       // 新手引导，新兵，收到部队后，高亮确定按键
        public GameObject NewbieClickComfirm;           // 新手引导，新兵，收到部队后，点击确定按键


        /// <summary>
        /// Items keyed by tank ID. Dictionary.Add throws on a duplicate key, so Reset must have
        /// emptied this before a new list is built.
        /// </summary>
        private Dictionary<uint, UISelectTankItem> mSelectTankItemDic = new Dictionary<uint, UISelectTankItem>();

        /// <summary>
        /// 0 means nothing selected. SetCountSliderProgress looks this ID up to zero the old item's
        /// count when the selection changes.
        /// </summary>
        private uint   mPreSelectedTankID = 0;
        private uint   mCurSelectedTankID = 0;
        private uint   mCurSelectedTankCount = 0;
        private uint   mCurSelectedTankMaxCount = 0;
        private float  mSliderPercentValue = 0f;
        /// <summary>
        /// Set by ShowSelectArmyData and read only by OnClickComfirm to choose which screen
        /// receives the troop.
        /// </summary>
        private ESetTroopTarget mSetTroopTarget = ESetTroopTarget.Normal;// 设置部队目标，主要用于，练兵场等等

        /// <summary>
        /// 初始化空间
        /// </summary>
        public override void CheckWidgets()
        {
            
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        public override void Init()
        {
            
        }

        /// <summary>
        /// 绑定事件
        /// </summary>
        public override void BindingEvent()
        {
            // A click on the full-screen background does the same as the close button.
            UIEventListenerEx.Get(mFullScreenSprite.gameObject).onClick = OnClickCacel;
            UIEventListenerEx.Get(mCloseButton.gameObject).onClick    = OnClickClose;
            UIEventListenerEx.Get(mComfirmButton.gameObject).onClick  = OnClickComfirm;
        }

        /// <summary>
        /// 重置面板状态
        /// </summary>
        public override void Reset()
        {
            // The selected ID becomes 0 before items are destroyed, so UpdateSelectedTankCount
            // ignores any later slider callback.
            ResetSelectData();

            DestroyAllSelectTankItem();
        }

        /// <summary>
        /// 注册事件
        /// </summary>
        public override void RegisterEvent()
        {

        }

		/// <summary>
		/// 重置滑动选择位置
		/// </summary>
		public override void Show()
		{
			base.Show();

			// The scroll bar is put back to 0 every time the popup opens, after base.Show.
			mScrollView.verticalScrollBar.value = 0;
		}

        /// <summary>
        /// 界面关闭
        /// </summary>
        /// <param name="go"></param>
        private void OnClickClose(GameObject go)
        {
            Hide();

            Reset();
        }

        private void OnClickCacel(GameObject go)
        {
            Hide();

            Reset();
        }

        /// <summary>
        /// 界面确定
        /// </summary>
        /// <param name="go"></param>
        private void OnClickComfirm(GameObject go)
        {
            // With no tank selected (ID 0) nothing is sent and the popup just closes.
            if (mCurSelectedTankID != 0 )
            {
                // The count is capped by SumLeadCount again at confirm time; for example, 25
                // selected with SumLeadCount 20 sends 20.
                if ((long)mCurSelectedTankCount > RoleBaseData.Instance.SumLeadCount)
                {
                    mCurSelectedTankCount = (uint)RoleBaseData.Instance.SumLeadCount;
                }

                // Normal, Practice and Boss each send to a different screen and SetTroop to the
                // embattle screen below; any other target sends nothing.
                if (mSetTroopTarget == ESetTroopTarget.Normal )
                {
                    UIManager.Instance.NewEmbattleUI.SetSingleTroop(mCurSelectedTankID, mCurSelectedTankCount);
                }
                else if (mSetTroopTarget == ESetTroopTarget.Practice)
                {
                    UIManager.Instance.MilitaryExerciseUI.EmbattleGO.SetSingleArmyInfo(mCurSelectedTankID, mCurSelectedTankCount);
                }
                else if (mSetTroopTarget == ESetTroopTarget.Boss)
                {
                    UIManager.Instance.BossWarSetTroopUI.EmbattleGO.SetSingleArmyInfo(mCurSelectedTankID, mCurSelectedTankCount);
                }

                // 布阵界面，车辆配置
                if (mSetTroopTarget == ESetTroopTarget.SetTroop)
                {
                    UIManager.Instance.EmbattleUI.SetSingleArmyInfo(mCurSelectedTankID, mCurSelectedTankCount);
                }
            }

            // Hide comes before Reset, so the items are destroyed only after the choice has been
            // handed on.
            Hide();

            Reset();
        }

        private void ResetSelectData()
        {
            mPreSelectedTankID = 0;
            mCurSelectedTankID = 0;
            mCurSelectedTankCount = 0;
            mCurSelectedTankMaxCount = 0;
            mSliderPercentValue = 0f;

            // The label shows 0 to match the cleared count.
            mSelectTankCountLabel.text = "0";
        }

        public void ShowSelectArmyData(ESetTroopTarget setTroopTarget = ESetTroopTarget.Normal)
        {
            mSetTroopTarget = setTroopTarget;

            /// 填充"没有被选择的"车辆数据
            Global.FillEmbattleNotSelectedTankDic();

            /// 过滤"没有被选择的"车辆数据，部分车辆只能被一定等级以上的玩家使用
            if (!Global.FilterEmbattleNotSelectedTankDic())
            {
                // When filtering leaves no selectable tank, a warning flies and the popup is not
                // opened; no items are built.
                SingleInfo singleInfo = ConfigManager.Instance.SingleConfig.GetInfo();
                FlyTips.ShowWarming(singleInfo.withoutSelectableTank);

                return;
            }

            /// 对"没有被选择的"车辆数据中的车辆ID排序，并添加新的选择车辆项
            List<uint> dicKeyList = new List<uint>();
            // The keys are copied into a list so they can be sorted.
            foreach (uint tankID in Global.sEmbattleNotSelectedTankDic.Keys)
            {
                dicKeyList.Add(tankID);
            }
			// 根据品质高低排序，品质高的在下
			dicKeyList.Sort(delegate(uint idX, uint idY) {
				// Orders by quality ascending, and within one quality by tank ID ascending.
				uint qualityX = ConfigManager.Instance.TankAttrConfig.GetInfo(idX).Quality;
				uint qualityY = ConfigManager.Instance.TankAttrConfig.GetInfo(idY).Quality;
				if (qualityX > qualityY)
				{
					return 1;
				}
				else if(qualityX == qualityY)
				{
					return idX.CompareTo( idY);
				}
				return -1;
			});
            // Walking the sorted list from its end adds the highest quality first, and within one
            // quality the larger ID first. For example, tanks 3 (quality 1), 5 (quality 2) and 7
            // (quality 2) sort to 3, 5, 7 and are added as 7, 5, 3, so tank 7 becomes the default
            // selection.
            for (int i = dicKeyList.Count - 1; i >= 0; --i)
            {
                AddSelectTankItem(dicKeyList[i]);
            }

            /// 打开界面
            PopupManager.Instance.ShowPopup(PopupType.SelectArmy);
        }

        /// <summary>
        /// Makes tankID the current selection at its largest allowed count. When switching from
        /// another tank, that tank's item count is set to 0 first; if that ID has no item, an error
        /// is logged and nothing changes.
        /// </summary>
        public void SetCountSliderProgress(uint tankID)
        {
            /// 如果当前选择的tankID不是前一个选择的tankID
            if (mPreSelectedTankID != tankID)
            {
                /// 设置前一个tankID的选择数量为0
                UISelectTankItem selectTankItem;
                if (mSelectTankItemDic.TryGetValue(mPreSelectedTankID, out selectTankItem))
                {
                    selectTankItem.SetSelectTankCount(0);
                }
                else
                {
                    Output.Error(string.Format("PopupSelectArmy.SetCountSliderProgress(), mPreSelectedTankID={0} is error", mPreSelectedTankID));
                    return;
                }
            }

            // The largest count is the tank's available amount capped by SumLeadCount. For
            // example, switching from 101 to 205 with 12 available and SumLeadCount 8 zeroes 101's
            // item and selects 8 of 205. The indexer needs tankID to be a key of the global
            // dictionary.
            mCurSelectedTankMaxCount = Global.sEmbattleNotSelectedTankDic[tankID];
            if ((long)mCurSelectedTankMaxCount > RoleBaseData.Instance.SumLeadCount)
            {
                mCurSelectedTankMaxCount = (uint)RoleBaseData.Instance.SumLeadCount;
            }

            mPreSelectedTankID = tankID;
            mCurSelectedTankID = tankID;
            mCurSelectedTankCount = mCurSelectedTankMaxCount;
            mSelectTankCountLabel.text = mCurSelectedTankCount.ToString();

            // 修改拖动条计算方式
            mSliderPercentValue = Convert.ToSingle(1) / mCurSelectedTankMaxCount;
           
            // The slider gets UpdateSelectedTankCount as its callback and the max count as both
            // limit and start value, so it opens at full.
            mCountSliderGO.Init(UpdateSelectedTankCount, (int)mCurSelectedTankMaxCount);
            mCountSliderGO.ModifyCanSummitCount((int)mCurSelectedTankMaxCount);
            mCountSliderGO.SetStartValue((int)mCurSelectedTankMaxCount);
        }

        /// <summary>
        /// Slider callback: stores the new count, updates the label and the selected item's count.
        /// It does nothing while no tank is selected.
        /// </summary>
        private void UpdateSelectedTankCount(int tankCount)
        {
            if (mCurSelectedTankID == 0)
            {
                return;
            }

            mCurSelectedTankCount = (uint)tankCount;
            mSelectTankCountLabel.text = mCurSelectedTankCount.ToString();

            UISelectTankItem selectTankItem;
            if (mSelectTankItemDic.TryGetValue(mCurSelectedTankID, out selectTankItem))
            {
                selectTankItem.SetSelectTankCount(mCurSelectedTankCount);
            }
            else
            {
                Output.Error(string.Format("PopupSelectArmy.UpdateSelectedTankCount(), mCurSelectedTankID={0} is error", mCurSelectedTankID));
                return;
            }
        }

        private void AddSelectTankItem(uint tankID)
        {
            // Each item is created from the configured prefab under the grid, then set up in the
            // order CheckWidgets, Init, BindingEvent, Reset before FillData. repositionNow asks
            // the grid to lay out again.
            UIItemPrefabInfo itemPrefabInfo = ConfigManager.Instance.UIItemPrefabConfig.GetInfo();
            /// 加载对象
            GameObject go = NGUITools.AddChild(mGrid.gameObject, ResourcesManager.LoadPrefab(itemPrefabInfo.SelectTankItem));
            UISelectTankItem selectTankItem = go.GetComponent<UISelectTankItem>();
            selectTankItem.CheckWidgets();
            selectTankItem.Init();
            selectTankItem.BindingEvent();
            selectTankItem.Reset();
            selectTankItem.FillData(tankID);
            mGrid.repositionNow = true;
            /// 加入列表
            mSelectTankItemDic.Add(tankID, selectTankItem);
			Global.DeleteNormalGuidePanelComponent(selectTankItem.NewbieHighlightTank);

            /// 选择第一个tank，并设置进度条
            if (mSelectTankItemDic.Count == 1)
            {
                // Only the first item added becomes the selection. Setting the previous and
                // current IDs to it first makes SetCountSliderProgress skip zeroing an earlier
                // item.
                mPreSelectedTankID = tankID;
                mCurSelectedTankID = tankID;

                uint tankMaxCount;
                if (Global.sEmbattleNotSelectedTankDic.TryGetValue(tankID, out tankMaxCount))
                {
                    if ((long)tankMaxCount > RoleBaseData.Instance.SumLeadCount)
                    {
                        tankMaxCount = (uint)RoleBaseData.Instance.SumLeadCount;
                    }
                    // The capped count is written to the item and its toggle checked before the
                    // slider is set up.
                    mSelectTankItemDic[tankID].SetSelectTankCount(tankMaxCount);
                    mSelectTankItemDic[tankID].mIsSelectedToggle.value = true;
                    SetCountSliderProgress(tankID);
                }
                else
                {
                    Output.Error(string.Format("PopupSelectArmy.AddSelectTankItem(), tankID={0} is error", tankID));
                    return;
                }
            }
        }

        private void DestroyAllSelectTankItem()
        {
            foreach (UISelectTankItem selectTankItem in mSelectTankItemDic.Values)
            {
                // Each item's GameObject is destroyed, then the dictionary is cleared so the same
                // IDs can be added again.
                GameObject.Destroy(selectTankItem.gameObject);
            }
            mSelectTankItemDic.Clear();
        }

        /// <summary>
        /// Returns the item for a tank ID, or logs an error and returns null when that ID has no
        /// item.
        /// </summary>
        public UISelectTankItem GetSelectTankItem(uint tankID)
        {
            UISelectTankItem selectTankItem;
            if (mSelectTankItemDic.TryGetValue(tankID, out selectTankItem))
            {
                return selectTankItem;
            }

            Output.Error(string.Format("PopupSelectArmy.GetSelectTankItem(), tankID={0} is error", tankID));
            return null;
        }
    }
}
