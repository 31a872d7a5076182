/*
 * One-button message popup with two layouts. ShowTips uses the small background and the standard
 * tips title, and ShowMopUpTips uses the large background and the mop-up title. Both confirm
 * buttons hide the popup, and Hide clears the texts and rebinds both buttons, which undoes any
 * handler set by BindingComfirm.
 */
using Common;
using Config;
using UnityEngine;


namespace UILogic
{
#region PopupComfirm -- 确认界面
    public class PopupComfirm : PopupBase
    {
        #region 成员变量
        public UISprite mLittleGroundSprite = null;
        public UILabel mLittleTitleLabel = null;
        public UILabel mCannotDragDescLabel = null;
        public UIButton mLittleComfirmButton = null;

        public UISprite mBigGroundSprite = null;
        public UILabel mBigTitleLabel = null;
        public UILabel mCanDragDescLabel = null;
        public UIButton mBigComfirmButton = null;
        #endregion
        #region 基本方法
        // 检查引用的控件合法性
        public override void CheckWidgets()
        {
        }
        public override void Init()
        {
        }
        public override void BindingEvent()
        {
            UIEventListenerEx.Get(mLittleComfirmButton.gameObject).onClick = OnClickComfirm;
            UIEventListenerEx.Get(mBigComfirmButton.gameObject).onClick = OnClickComfirm;
        }
        // 重置界面数据
        public override void Reset()
        {
            mCannotDragDescLabel.text = "";
            mCanDragDescLabel.text = "";
            // Rebinding here restores the default close handler after a custom one, so a handler
            // set by BindingComfirm lasts only until the popup next hides.
            BindingEvent();
        }

        // 注册消息监听器
        public override void RegisterEvent()
        {
        }
        #endregion

        void OnClickComfirm(GameObject go)
        {
            Hide();
        }

        public override void Show()
        {
            // Show and Hide only toggle the panel, with no fade.
            SetPanelActive(true);
        }

        public override void Hide()
        {
            SetPanelActive(false);
            Reset();
        }

        public void ShowTips(string tips)
        {
            mLittleGroundSprite.gameObject.SetActive(true);
            mBigGroundSprite.gameObject.SetActive(false);
            mLittleTitleLabel.text = ConfigManager.Instance.SingleConfig.GetInfo().PopupTipsTitle;
            mCannotDragDescLabel.text = tips;
            Show();
        }

        public void ShowMopUpTips(string tips)
        {
            mLittleGroundSprite.gameObject.SetActive(false);
            mBigGroundSprite.gameObject.SetActive(true);
            mBigTitleLabel.text = ConfigManager.Instance.SingleConfig.GetInfo().mopUpStr;
            mCanDragDescLabel.text = tips;
            Show();
        }

        // 绑定确定按钮点击处理
        public void BindingComfirm(UIEventListener.VoidDelegate comfirm)
        {
            // Only the small layout's button is rebound, so a custom handler applies to ShowTips
            // and replaces the default close. The handler must hide the popup itself if the popup
            // should close.
            UIEventListenerEx.Get(mLittleComfirmButton.gameObject).onClick = comfirm;
        }
    }
#endregion
}
