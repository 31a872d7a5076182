/*
 * Shows a confirm/cancel dialog with a warning text and a text input, used where the player must
 * type "ok" before confirming. ShowTips binds the caller's confirm handler. InputIsOKStr is the
 * check that handler can use. Every Hide clears the input through Reset.
 */
using UnityEngine;
using Common;
using Config;
using Data;

namespace UILogic
{
    /// <summary>
    /// 界面显示：两个按钮的提示界面
    /// </summary>
    public class PopupTwoButtonTips : PopupBase
    {
        #region 界面控件

        /// <summary>
        /// 取消按钮
        /// </summary>
        [SerializeField]
        public UIButton mCancelButton;
        
        /// <summary>
        /// 确定按钮
        /// </summary>
        [SerializeField]
        public UIButton mComfirmButton;
        
        /// <summary>
        /// 警告提示标签
        /// </summary>
        [SerializeField]
        public UILabel mWarningTipsLabel;

        /// <summary>
        /// 输入框
        /// </summary>
        [SerializeField]
        public UIInput mTextInput;

        /// <summary>
        /// 输入框标签
        /// </summary>
        [SerializeField]
        public UILabel mTextLabel;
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
            UIEventListenerEx.Get(mCancelButton.gameObject).onClick = OnClickCancel;
        }

        #endregion
        

        #region 继承虚方法

        public override void Reset()
        {
            // Clears both the input value and the label that InputIsOKStr reads.
            mTextInput.value = string.Empty;
            mTextLabel.text = string.Empty;
        }

        public override void RegisterEvent()
        {
            
        }

        #endregion


        #region 自定义方法


        /// <summary>
        /// 点击取消按钮
        /// </summary>
        /// <param name="go"></param>
        private void OnClickCancel(GameObject go)
        {
            Hide();
            Reset();
        }
      
        /// <summary>
        /// Resetting inside Hide clears the input whenever the dialog closes, whatever path closed
        /// it.
        /// </summary>
        public override void Hide()
        {
            base.Hide();
            Reset();
        }

        public  void ShowTips(string tips,UIEventListener.VoidDelegate comfirm)
        {
            mWarningTipsLabel.text = tips;
            // Each call replaces the confirm handler with the one passed in.
            UIEventListenerEx.Get(mComfirmButton.gameObject).onClick = comfirm;
            Singleton<PopupManager>.Instance.ShowPopup(PopupType.TwoButtonTips);
        } 


        /// <summary>
        /// 判断输入框输入“ok”是否正确
        /// </summary>
        public bool InputIsOKStr()
        {
            // The label text is compared exactly and case-sensitively with "ok"; anything else
            // shows the input-error warning and returns false.
            if (mTextLabel.text != "ok")
            {
                SingleInfo info = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
                FlyTips.ShowWarming(info.InputErrorTips);
                return false;
            }
            return true;
        }
        #endregion
    }
}
