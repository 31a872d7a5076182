/*
 * Shows one tank type in an army-selection list: its icon, its name, the count chosen and the
 * count still unassigned, based on Global.sEmbattleNotSelectedTankDic. Clicking the item selects
 * as many tanks as are available, capped by RoleBaseData.SumLeadCount, and asks the
 * SelectArmyPopup to update its slider. SetSelectTankCount lets other code push a chosen count
 * back. FillData must run first, because the click handler and the setter look up mID.
 */
using System;
using UnityEngine;
using Logic;
using Common;
using Data;
using Config;

namespace UILogic
{
    public class UISelectTankItem : UIItemBase
    {
        #region 界面控制

        public GameObject NewbieHighlightTank;
        public GameObject NewbieClickTank;
        public UISprite mSelectTankItemSprite;
        public UISprite mTankSprite;
        public UILabel mSelectTankCountLabel;
        public UILabel mSurplusTankCountLabel;
        public UILabel mTankNameLabel;
        public UIToggleEx mIsSelectedToggle;
        
        #endregion
        
        /// <summary>
        /// Tank type ID set by FillData and used as the key into
        /// Global.sEmbattleNotSelectedTankDic.
        /// </summary>
        private UInt32 mID = 0;
        public UInt32 ID
        {
            get { return mID; }
        }
        

        private uint mSelectedTankCount = 0;
        public uint SelectedTankCount
        {
            get { return mSelectedTankCount; }
        }


        #region 初始化相关

        public override void CheckWidgets()
        {

        }

        public override void Init()
        {

        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(mSelectTankItemSprite.gameObject).onClick = OnClickSelectTankItemSprite;
        }

        public override void Reset()
        {

        }

        #endregion

        private void OnClickSelectTankItemSprite(GameObject go)
        {
            //将当前兵种的现存兵力同兵营训练者总兵力，采用队伍规模规则，二者的最小值作为最大选择值
            uint tankCount = Global.sEmbattleNotSelectedTankDic[mID];
            uint maxSelectedCount = tankCount;

            // Example: 120 available with a lead capacity of 100 selects 100 and shows 20 left;
            // with 80 available, all 80 are selected and 0 are left.
            if (maxSelectedCount > RoleBaseData.Instance.SumLeadCount)
                maxSelectedCount = (uint)RoleBaseData.Instance.SumLeadCount;

            mSelectTankCountLabel.text = maxSelectedCount.ToString();
            mSurplusTankCountLabel.text = GetSurplusCount(tankCount, maxSelectedCount).ToString();

            PopupManager.Instance.SelectArmyPopup.SetCountSliderProgress(mID);
        }
        
        public void FillData(uint tankID)
        {
            mID = tankID;
            mSelectedTankCount = 0;
            TankAttrInfo info = ConfigManager.Instance.TankAttrConfig.GetInfoDict()[tankID];
            mTankSprite.atlas = AllAtlas.Instance.GetAtlas(info.Icon);
            mTankSprite.spriteName = info.Icon;
            mTankNameLabel.text = info.Name;
            mSelectTankCountLabel.text = "0";
            mSurplusTankCountLabel.text = Global.sEmbattleNotSelectedTankDic[mID].ToString();
        }

        public void SetSelectTankCount(uint selectedCount)
        {
            mSelectedTankCount = selectedCount;
            mSelectTankCountLabel.text = selectedCount.ToString();

            // The remaining count is recomputed from the same dictionary entry, so it always
            // reflects the total minus this selection.
            uint surplus = GetSurplusCount(Global.sEmbattleNotSelectedTankDic[mID], selectedCount);
            mSurplusTankCountLabel.text = surplus.ToString();
        }

        private uint GetSurplusCount(uint sumCount, uint selectCount)
        {
            // Clamps at zero instead of letting unsigned subtraction wrap, so a sum of 5 with 8
            // selected gives 0.
            return (sumCount < selectCount) ? 0 : (sumCount - selectCount);
        }
    }
}
