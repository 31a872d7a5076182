/*
 * Shows one defender of an army war point. FillData activates the row, stores the data and shows
 * the role name, or the configured nil string when the data is null. A click passes the stored
 * data, null included, to ArmyWarPointDetailUI.SetDefenceTroops. SelectItem only switches the
 * toggle on.
 */
using UnityEngine;
using Data;
using Config;

namespace UILogic
{
    /// <summary>
    /// 军团战据点防守人选项.
    /// </summary>
    public class UIArmyWarDefenceItem : UIItemBase
    {
        #region UI编辑器显示组件
        //*[TYPE]* UI组件变量 *BEGIN*//
        public UISprite ItemSprite;

        public UIToggleEx Toggle;

        public UILabel PlayerNameLabel;
        //*[TYPE]* UI组件变量 *END*//
        #endregion UI编辑器显示组件

        #region 脚本工具生成的代码
        public override void CheckWidgets()
        {

        }

        public override void BindingEvent()
        {
            //*[TYPE]* UI事件绑定 *BEGIN*//
            UIEventListenerEx.Get(ItemSprite.gameObject).onClick = OnClickItem;
            //*[TYPE]* UI事件绑定 *END*//
        }

        //*[TYPE]* UI事件处理 *BEGIN*//
        /// <summary>
        /// 点击防守部队.
        /// </summary>
        /// <param name="go">Go.</param>
        void OnClickItem(GameObject go)
        {
            // Sends the stored data as it is; a row filled with null passes null to the detail UI.
            UIManager.Instance.ArmyWarPointDetailUI.SetDefenceTroops(mData);
        }
        //*[TYPE]* UI事件处理 *END*//
        #endregion 脚本工具生成的代码

        /// <summary>
        /// 填充数据.
        /// </summary>
        /// <param name="data">Data.</param>
        public void FillData(PointDefenceData data)
        {
            // The row is activated even for null data, so an empty slot still appears with the nil
            // text.
            this.gameObject.SetActive(true);
            this.mData = data;
            if (this.mData != null)
            {
                PlayerNameLabel.text = this.mData.RoleName;
            }
            else
            {
                var singleInfo = ConfigManager.Instance.SingleConfig.GetInfo();
                PlayerNameLabel.text = singleInfo.nilStr;
            }
        }

        /// <summary>
        /// 选中本项.
        /// </summary>
        public void SelectItem()
        {
            // Only sets the toggle's value; the detail UI is not updated unless the row is
            // clicked.
            Toggle.value = true;
        }

        #region Field
        /// <summary>
        /// Null until FillData runs, so clicking a row that was never filled also passes null.
        /// </summary>
        private PointDefenceData mData = null;
        #endregion Field
    }
}
