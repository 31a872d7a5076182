/*
 * Shows one purchasable army war buff and handles its upgrade click. InitBuffInfo caches the
 * index, name, maximum level and gold price from ArmyWarBuffInfo, and fills the icon, description
 * and price. FillData and UpBuffSuccess both go through SetLvl, which writes the level text and
 * disables the up button at the maximum. An upgrade click must pass, in order, the Begin state,
 * army membership, the level limit and the gold check, before the Wait popup opens and a buy
 * request carries mIndex.
 */
using UnityEngine;
using System;
using Data;
using Config;
using Common;
using Network;

namespace UILogic
{
    /// <summary>
    /// 军团战增益项.
    /// </summary>
    public class UIArmyWarBuffItem : UIItemBase
    {
        #region UI编辑器显示组件
        //*[TYPE]* UI组件变量 *BEGIN*//
        public UISprite BuffSprite;

        public UILabel NameLabel;

        public UILabel DescLabel;

        public UILabel GoldLabel;

        public UIButtonEx UpButton;
        //*[TYPE]* UI组件变量 *END*//
        #endregion UI编辑器显示组件

        #region 脚本工具生成的代码
        public override void CheckWidgets()
        {

        }

        public override void Init()
        {

        }

        public override void BindingEvent()
        {
            //*[TYPE]* UI事件绑定 *BEGIN*//
            UIEventListenerEx.Get(UpButton.gameObject).onClick = OnClickUp;
            //*[TYPE]* UI事件绑定 *END*//
        }

        public override void Reset()
        {
        }

        //*[TYPE]* UI事件处理 *BEGIN*//
        private void OnClickUp(GameObject go)
        {
            // Any state other than Begin shows the not-started tip; the membership and level
            // checks run only during Begin.
            if (ArmyWarData.Instance.State == EArmyWarState.Begin)
            {
                var singleInfo = ConfigManager.Instance.SingleConfig.GetInfo();
                if (RoleBaseData.Instance.ArmyID == 0)
                {
                    FlyTips.ShowSingle(singleInfo.ArmyWarNotJoinArmyTips);
                    return;
                }                

                var formulaInfo = ConfigManager.Instance.ArmyWarFormulaConfig.GetInfo();
                if (RoleBaseData.Instance.Level < formulaInfo.LvlLimit)
                {
                    string formatString = string.Format(singleInfo.ArmyWarNotReachLvlTips, formulaInfo.LvlLimit);
                    FlyTips.ShowSingle(formatString);
                    return;
                }

                // The request is sent only when GoldEnough accepts mUpReqGold; otherwise this
                // handler does nothing further.
                if (Global.GoldEnough(mUpReqGold))
                {                                        
                    PopupManager.Instance.ShowPopup(PopupType.Wait);
                    // The Wait popup stays up until a response path closes it; the level text
                    // changes only through UpBuffSuccess.
                    Singleton<NetworkClient>.Instance.SendMsgLegionFightBuyGain(mIndex);
                }
            }
            else
            {
                var singleInfo = ConfigManager.Instance.SingleConfig.GetInfo();
                FlyTips.ShowSingle(singleInfo.ArmyWarNotStartedUpBuffTips);
                return;
            }
        }
        //*[TYPE]* UI事件处理 *END*//

        #endregion 脚本工具生成的代码

        #region Properties

        /// <summary>
        /// Gets the index.
        /// </summary>
        /// <value>The index.</value>
        public uint Index
        {
            get
            {
                return this.mIndex;
            }
        }
        #endregion Properties

        /// <summary>
        /// 设置等级.
        /// </summary>
        /// <param name="lvl">Lvl.</param>
        private void SetLvl(uint lvl)
        {
            // Example: mMaxLvl 5 and lvl 5 disable the button and append the max-level suffix; lvl
            // 4 keeps it enabled.
            bool reachMaxLvl = lvl >= mMaxLvl;
            UpButton.isEnabled = !reachMaxLvl;
            var singleInfo = ConfigManager.Instance.SingleConfig.GetInfo();
            if (reachMaxLvl)
            {
                NameLabel.text = string.Format(singleInfo.ArmyWarBuffLvl, mBuffName, lvl) + singleInfo.ArmyWarBuffReachMaxLvl;
            }
            else
            {
                NameLabel.text = string.Format(singleInfo.ArmyWarBuffLvl, mBuffName, lvl);
            }

        }

        /// <summary>
        /// 初始化增益信息.
        /// </summary>
        /// <param name="info">Info.</param>
        public void InitBuffInfo(ArmyWarBuffInfo info)
        {
            this.mIndex = info.Idx;
            this.mBuffName = info.name;
            this.mMaxLvl = info.Max;
            this.mUpReqGold = info.Price;
            // The atlas is looked up by the same icon name that becomes the sprite name.
            BuffSprite.atlas = AllAtlas.Instance.GetAtlas(info.icon);
            BuffSprite.spriteName = info.icon;            
            // 前面*方向显示.
            string formatValue = (info.Val * 100f).ToString() + "%";
            DescLabel.text = string.Format(info.desc, formatValue);
            GoldLabel.text = mUpReqGold.ToString();
        }

        /// <summary>
        /// 填充数据.
        /// </summary>
        /// <param name="data">Data.</param>
        public void FillData(RoleArmyWarBuffData data)
        {   
            // Only the level from the data is used; the rest of the row comes from InitBuffInfo.
            SetLvl(data.Lvl);
        }

        /// <summary>
        /// 提升增益成功.
        /// </summary>
        public void UpBuffSuccess(uint lvl)
        {
            SetLvl(lvl);
        }

        #region Field
        /// <summary>
        /// Set by InitBuffInfo and sent as the buy request's identifier; also exposed through
        /// Index.
        /// </summary>
        private uint mIndex;
        /// <summary>
        /// Upper bound compared in SetLvl; a level at or above it disables upgrades.
        /// </summary>
        private uint mMaxLvl;
        /// <summary>
        /// Price checked by GoldEnough before buying and shown in GoldLabel.
        /// </summary>
        private uint mUpReqGold;
        private string mBuffName = string.Empty;
        #endregion Field
    }
}
