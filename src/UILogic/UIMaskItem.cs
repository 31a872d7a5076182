/*
 * Shows one role name in a list row and lets the player remove it. The remove button opens a
 * shared two-button confirmation popup with a configured message. Only when the player confirms is
 * the name in the label handed to the contacts popup for removal.
 */
namespace UILogic
{
    public class UIMaskItem : UIItemBase
    {
        public UILabel mRoleNameLabel;
        public UIButton mRemoveButton;

        public override void CheckWidgets()
        {
        }

        public override void Init()
        {
        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(mRemoveButton.gameObject).onClick = OnClickRemove;
        }

        public override void Reset()
        {
        }

        private void OnClickRemove(UnityEngine.GameObject go)
        {
            Config.SingleInfo singleInfo = Common.Singleton<Config.ConfigManager>.Instance.SingleConfig.GetInfo();

            // The confirm handler is bound to the shared popup before it is shown, so its confirm
            // button calls back into this row.
            Common.Singleton<PopupManager>.Instance.TwoButtonPopup.BindingComfirm(PopupComfirmRemove);
            Common.Singleton<PopupManager>.Instance.TwoButtonPopup.ShowTips(singleInfo.removePlayerFromMask, string.Empty);
        }

        private void PopupComfirmRemove(UnityEngine.GameObject go)
        {
            Common.Singleton<PopupManager>.Instance.HidePopup(PopupType.TwoButton);
            // The name is read from the label at confirm time, so the name removed is whatever
            // FillData last set on this row.
            Common.Singleton<PopupManager>.Instance.ContactsPopup.RemoveMaskData(mRoleNameLabel.text);
        }


        public void FillData(string roleName)
        {
            mRoleNameLabel.text = roleName;
        }
    }
}
