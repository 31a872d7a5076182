/*
 * One row of plain text in the battle report table; the lifecycle overrides are empty and FillData
 * puts a preformatted string into mBattleInfoLabel.
 */
namespace UILogic
{
	using UnityEngine;
	
    public class UIBattleInfoItem : UIItemBase
    {
        #region UI Var

        public UILabel mBattleInfoLabel;                          // 战斗信息Label

        #endregion UI Var

        #region Public Method

        /// <summary>
		/// 检测Widget是否丢失。
		/// </summary>
        public override void CheckWidgets()
	    {
	    }
	
	    /// <summary>
	    /// 初始化所有组件。
	    /// </summary>
	    public override void Init()
	    {
	    }
	
	    /// <summary>
	    /// 绑定UI组件事件。
	    /// </summary>
        public override void BindingEvent()
	    {
	    }
	
	    /// <summary>
	    /// 重置组件数据。
	    /// </summary>
        public override void Reset()
	    {
	    }

        public void FillData(string info)
        {
            // Callers join their lines with \n, so the label shows each part on its own line.
            this.mBattleInfoLabel.text = info;
        }

        #endregion Public Method
    }
}
