/*
 * Edits the player's QQ, name and phone in a form whose labels are loaded from the stored values
 * each time it is shown. Confirm checks the QQ label, hides the form and shows a success tip. When
 * any label differs from the stored values, it then saves them, sends them to the server and
 * passes the QQ to the award select popup.
 */
using Common;
using Config;
using Network;
using UnityEngine;

namespace UILogic
{
    /// <summary>
    /// Contact details form; only the QQ field is validated, and changes are sent to the server
    /// only when a field changes.
    /// </summary>
    public class PopupEditData : PopupBase
    {
        /// <summary>
        /// A QQ shorter than 5 characters fails both DataIsLegal and DataIsComplete.
        /// </summary>
        private const int cQQMinLength = 5;

        public UIButton mComfirmButton;
        public UIButton mCancelButton;
        public UILabel mQQLabel;
        public UILabel mNameLabel;
        public UILabel mPhoneLabel;
        public UISprite mQQSprite;
        public UISprite mNameSprite;
        public UISprite mPhoneSprite;
        
        private string mQQ = string.Empty;
        private string mName = string.Empty;
        private string mPhone = string.Empty;

        public string QQ
        {
            get { return mQQ; }
            set { mQQ = value; }
        }

        public string Name
        {
            get { return mName; }
            set { mName = value; }
        }

        public string Phone
        {
            get { return mPhone; }
            set { mPhone = value; }
        }

        
        public override void CheckWidgets()
        {

        }

        public override void Init()
        {

        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(mComfirmButton.gameObject).onClick = OnClickComfirm;
            UIEventListenerEx.Get(mCancelButton.gameObject).onClick = OnClickCancel;
            // Each input box's select state is passed to Global.SetInputBoxState for its own
            // sprite.
            UIEventListenerEx.Get(mQQSprite.gameObject).onSelect = OnSelectQQ;
            UIEventListenerEx.Get(mNameSprite.gameObject).onSelect = OnSelectName;
            UIEventListenerEx.Get(mPhoneSprite.gameObject).onSelect = OnSelectPhone;
        }

        public override void Reset()
        {

        }

        public override void RegisterEvent()
        {

        }

        private void OnClickComfirm(GameObject go)
        {
            Config.SingleInfo singleInfo = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
            if (DataIsLegal())
            {
                // The form hides and the success tip shows even when nothing changed and nothing
                // is sent.
                Hide();
                FlyTips.ShowSingle(singleInfo.commitDataSuccess);

                // Unchanged data sends nothing.
                if (mQQ == mQQLabel.text && mName == mNameLabel.text && mPhone == mPhoneLabel.text)
                {
                    return;
                }
                // The stored values are updated before sending, so reopening the form shows the
                // submitted text.
                mQQ = mQQLabel.text;
                mName = mNameLabel.text;
                mPhone = mPhoneLabel.text;

                // 发送QQ信息
                Singleton<NetworkClient>.Instance.SendMsgCSFillContact(mNameLabel.text, mPhoneLabel.text, mQQ);
                
                // Only the QQ is passed on, after the stored copy has been updated.
                Singleton<PopupManager>.Instance.AwardSelectPopup.SetQQ(mQQ);
            }
            else
            {
                FlyTips.ShowWarming(singleInfo.perfectDataTips);
            }
        }

        private void OnClickCancel(GameObject go)
        {
            Hide();
        }

        private void OnSelectQQ(GameObject go, bool state)
        {
            Global.SetInputBoxState(mQQSprite, state);
        }

        private void OnSelectName(GameObject go, bool state)
        {
            Global.SetInputBoxState(mNameSprite, state);
        }

        private void OnSelectPhone(GameObject go, bool state)
        {
            Global.SetInputBoxState(mPhoneSprite, state);
        }

        public override void Show()
        {
            // Labels are refilled after base.Show, so edits from a cancelled earlier session are
            // discarded.
            base.Show();
            mQQLabel.text = mQQ;
            mNameLabel.text = mName;
            mPhoneLabel.text = mPhone;
        }

        /// <summary>
        /// Checks the label text being edited, while DataIsComplete checks the stored QQ; for
        /// example, "1234" fails and "12345" passes.
        /// </summary>
        private bool DataIsLegal()
        {
            string qq = mQQLabel.text;
            if (qq == string.Empty || qq.Length < cQQMinLength)
            {
                return false;
            }

            return true;
        }

        public bool DataIsComplete()
        {
            if (mQQ == string.Empty || mQQ.Length < cQQMinLength)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Stores the values only; the labels pick them up on the next Show.
        /// </summary>
        public void FillData(string qq, string name, string phone)
        {
            mQQ = qq;
            mName = name;
            mPhone = phone;
        }
    }
}
