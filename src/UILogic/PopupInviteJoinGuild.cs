/*
 * A confirm/cancel dialog whose confirm action the caller supplies through BindingComfirm, with
 * description and optional warning text set by ShowTips. Cancel hides the dialog and calls Reset,
 * which clears the description and unbinds confirm. The caller must therefore bind confirm again
 * before each use.
 */
using UnityEngine;
using Common;

namespace UILogic
{
    public class PopupInviteJoinGuild : PopupBase
    {
        #region Field

        public GameObject NewbieHighlightComfirm;
        public GameObject NewbieClickComfirm;

        public UILabel mDescLabel;
        public UIButton mComfirmButton;
        public UIButton mCancelButton;
        public UILabel mWarningTipsLabel;

        #endregion


        #region Inherit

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

        public override void Reset()
        {
            mDescLabel.text = string.Empty;
            // Removing the confirm handler stops a previous caller's action from running in a
            // later dialog.
            UIEventListenerEx.Get(mComfirmButton.gameObject).onClick = null;
        }

        public override void RegisterEvent()
        {

        }

        #endregion


        #region Function

        private void OnClickCancel(GameObject go)
        {
            Hide();
            Reset();
        }

        public void BindingComfirm(UIEventListener.VoidDelegate comfirm)
        {
            UIEventListenerEx.Get(mComfirmButton.gameObject).onClick = comfirm;
        }

        /// <summary>
        /// The empty default for warningTips clears any warning left from the previous call. This
        /// method does not bind confirm; BindingComfirm must be called separately.
        /// </summary>
        public void ShowTips(string tips, string warningTips = "")
        {
            mDescLabel.text = tips;
            mWarningTipsLabel.text = warningTips;

            PopupManager.Instance.ShowPopup(PopupType.InviteJoinGuild);
        }

        #endregion

    }
}
