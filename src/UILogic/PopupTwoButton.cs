/*
 * Shows a confirm/cancel dialog whose confirm action is supplied by the caller. Callers bind the
 * action with BindingComfirm, then show the text with ShowTips through PopupManager. Cancel hides
 * the dialog and Reset clears both the text and the confirm handler.
 */
using UnityEngine;
using Common;

namespace UILogic
{
    /// <summary>
    /// 界面显示：两个按钮的提示界面
    /// </summary>
    public class PopupTwoButton : PopupBase
    {
        #region 界面控件

        [SerializeField] public GameObject NewbieHighlightComfirm;
        [SerializeField] public GameObject NewbieClickComfirm;

        /// <summary>
        /// 操作提示标签
        /// </summary>
        [SerializeField]
        public UILabel mDescLabel;
        
        /// <summary>
        /// 确定按钮
        /// </summary>
        [SerializeField]
        public UIButton mComfirmButton;
        
        /// <summary>
        /// 取消按钮
        /// </summary>
        [SerializeField]
        public UIButton mCancelButton;

        /// <summary>
        /// 警告提示
        /// </summary>
        [SerializeField]
        public UILabel mWarningTipsLabel;

        #endregion

        #region 实现mono方法
        
        public override void CheckWidgets()
        {

        }

        public override void Init()
        {

        }
        
        public override void BindingEvent()
        {
            // Only cancel is wired here; confirm stays unbound until a caller supplies a handler.
            UIEventListenerEx.Get(mCancelButton.gameObject).onClick = OnClickCancel;
        }

        #endregion
        

        #region 继承虚方法

        public override void Reset()
        {
            mDescLabel.text = string.Empty;
            // Clearing the confirm handler means a later show must call BindingComfirm again, or
            // confirm does nothing.
            UIEventListenerEx.Get(mComfirmButton.gameObject).onClick = null;
        }

        public override void RegisterEvent()
        {
            
        }

        #endregion


        #region 自定义方法



        private void OnClickCancel(GameObject go)
        {
            Hide();
            Reset();
        }

        /// <summary>
        /// 绑定确定按钮响应事件
        /// </summary>
        /// <param name="comfirm">确定按钮响应事件</param>
        public void BindingComfirm(UIEventListener.VoidDelegate comfirm)
        {
            // Replaces any previous confirm handler rather than adding to it.
            UIEventListenerEx.Get(mComfirmButton.gameObject).onClick = comfirm;
        }

        public void ShowTips(string tips, string warningTips = "" )
        {
            mDescLabel.text = tips;
            mWarningTipsLabel.text = warningTips;
            // Shown through PopupManager with PopupType.TwoButton; callers close it the same way
            // with HidePopup.
            Singleton<PopupManager>.Instance.ShowPopup(PopupType.TwoButton);
        }

        #endregion
    }
}
