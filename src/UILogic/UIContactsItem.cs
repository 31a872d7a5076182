/*
 * One row in the contacts popup that shows a role name. Add copies the name into the popup and
 * closes it. Remove first asks for confirmation through the two-button popup and then removes the
 * contact from the popup's data.
 */
using UnityEngine;
using Common;
using Message;
using Config;

namespace UILogic
{
    public class UIContactsItem : UIItemBase
    {
        public UILabel mRoleNameLabel;
        public UIButton mAddButton;
        public UIButton mRemoveButton;

        public override void CheckWidgets()
        {
        }

        public override void Init()
        {
        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(mAddButton.gameObject).onClick = OnClickAdd;
            UIEventListenerEx.Get(mRemoveButton.gameObject).onClick = OnClickRemove;
        }

        public override void Reset()
        {
        }

        private void OnClickAdd(GameObject go)
        {
            // The name is taken from the label, so whatever text the row displays is the value
            // handed to the popup.
            Singleton<PopupManager>.Instance.ContactsPopup.FillRoleName(mRoleNameLabel.text);
            Singleton<PopupManager>.Instance.HidePopup(PopupType.Contacts);
        }

        private void OnClickRemove(GameObject go)
        {
            SingleInfo info = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
            // The confirm handler is bound before the tips are shown, so pressing confirm reaches
            // PopupComfirmRemove.
            Singleton<PopupManager>.Instance.TwoButtonPopup.BindingComfirm(PopupComfirmRemove);
            Singleton<PopupManager>.Instance.TwoButtonPopup.ShowTips(info.removePlayerFormContacts, string.Empty);            
        }

        private void PopupComfirmRemove(GameObject go)
        {
            Singleton<PopupManager>.Instance.HidePopup(PopupType.TwoButton);
            // Removal is keyed by the displayed role name.
            Singleton<PopupManager>.Instance.ContactsPopup.RemoveContactsData(mRoleNameLabel.text);
        }

        public void FillData(string roleName)
        {
            mRoleNameLabel.text = roleName;
        }

        /// <summary>
        /// The caller decides which of the two buttons the row offers.
        /// </summary>
        public void SetButtonVisible(bool add, bool remove)
        {
            mAddButton.gameObject.SetActive(add);
            mRemoveButton.gameObject.SetActive(remove);
        }
    }
}
