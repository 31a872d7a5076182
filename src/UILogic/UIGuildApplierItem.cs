/*
 * Shows one guild applicant row. FillData copies the applicant's ID, name, level and formatted
 * power into the labels and makes the row visible. The two buttons send an operation on that ID to
 * the server behind a wait popup. Reset clears the ID and hides the row so it can be reused.
 */
namespace UILogic
{
    using Common;
    using Config;
    using Data;
    using Network;
    using UnityEngine;

    public class UIGuildApplierItem : UIItemBase
    {
        public UILabel mNameLabel;
        public UILabel mLvlLabel;
        public UILabel mPowerLabel;
        public UIButton mAgreeButton;
        public UIButton mRejectButton;
        private ulong mRoleID;

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(this.mAgreeButton.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickAgree);
            UIEventListenerEx.Get(this.mRejectButton.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickReject);
        }

        public override void CheckWidgets()
        {
        }

        public void FillData(GuildApplierData data)
        {
            base.gameObject.SetActive(true);
            // The ID is kept because both click handlers send it; after Reset it is 0 until
            // FillData runs again.
            this.mRoleID = data.ID;
            this.mNameLabel.text = data.Name;
            this.mLvlLabel.text = data.Lvl.ToString();
            this.mPowerLabel.text = Global.PowerToFormatString<ulong>(data.Power);
        }

        public override void Init()
        {
        }

        private void OnClickAgree(GameObject go)
        {
            Singleton<PopupManager>.Instance.ShowPopup(PopupType.Wait);
            // Agree sends operation code 0 for the stored role ID; reject below sends 1.
            Singleton<NetworkClient>.Instance.SendMsgLegionApplyOp(this.mRoleID, 0);
        }

        private void OnClickReject(GameObject go)
        {
            Singleton<PopupManager>.Instance.ShowPopup(PopupType.Wait);
            Singleton<NetworkClient>.Instance.SendMsgLegionApplyOp(this.mRoleID, 1);
        }

        public override void Reset()
        {
            this.mRoleID = 0UL;
            base.gameObject.SetActive(false);
        }

        public ulong RoleID
        {
            get
            {
                return this.mRoleID;
            }
        }
    }
}
