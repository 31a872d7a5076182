/*
 * Shows a short tip text with a triangle marker. A tap anywhere on the inherited full-screen
 * sprite is handled by the base class's OnClickFullScreen.
 */
using UnityEngine;
using Common;
using Config;
using Data;

namespace UILogic
{
    /// <summary>
    /// 界面显示：操作提示界面
    /// </summary>
    public class PopupTips : PopupBase
    {
        #region 界面控件
		
		/// <summary>
		/// 三角标志
		/// </summary>
		[SerializeField]
		public UISprite mTipsSprite;
		
		/// <summary>
		/// 操作提示标签
		/// </summary>
		[SerializeField]
		public UILabel mTipsLabel;
		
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
            // mFullScreenSprite and OnClickFullScreen come from PopupBase.
            UIEventListenerEx.Get(mFullScreenSprite.gameObject).onClick = OnClickFullScreen;
        }

		#endregion
		
        #region 继承虚方法

        public override void Reset()
        {

        }

        #endregion

        #region 自定义方法
        
        public void ShowTips(string tips)
        {
            mTipsLabel.text = tips;
            // Sets the text before calling Show, so the popup never appears with the previous tip.
            Show();
        }

        #endregion
    }
}
