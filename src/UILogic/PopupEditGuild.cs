/*
 * Edits the player's guild settings in a popup. Show copies the join type, level and power
 * requirements, manifesto and internal notice from RoleGuildData into the toggles, labels and
 * inputs. Save shows the Wait popup and sends the values with SendMsgLegionInfoSet.
 * EditGuildInfoSuccess, called from outside once the change is accepted, hides both popups, writes
 * the same widget values into RoleGuildData and refreshes the guild screen. Both the send and the
 * local update read the labels rather than the input fields.
 */
using Common;
using Config;
using Data;
using Network;
using NetMsg;

namespace UILogic
{
    public class PopupEditGuild : PopupBase
    {
        public UIButton mCloseButton;

        // Gen Form
        public UIToggleEx mAllCanJoinToggle;
        public UIToggleEx mNeedAcceptToggle;
        public UIToggleEx mReqLvlToggle;
        public UILabel mReqLvlLabel;
        public UIInput mReqLvlInput;
        /// <summary>
        /// Enabled only while the level requirement is switched on, as set in Show and
        /// OnClickReqLvl; the power collider follows the same rule with its own toggle.
        /// </summary>
        public UnityEngine.BoxCollider mReqLvlCollider;
        public UIToggleEx mReqPowerToggle;
        public UILabel mReqPowerLabel;
        public UIInput mReqPowerInput;
        public UnityEngine.BoxCollider mReqPowerCollider;
        public UILabel mInsideNoticeLabel;
        public UIInput mInsideNoticeInput;
        public UILabel mManifestoLabel;
        public UIInput mManifestoInput;

        public UIButton mSaveButton;

        public override void CheckWidgets()
        {
           
        }

        public override void Init()
        {

        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(mCloseButton.gameObject).onClick = OnClickClose;
            UIEventListenerEx.Get(mSaveButton.gameObject).onClick = OnClickSave;

            UIEventListenerEx.Get(mReqLvlToggle.gameObject).onClick = OnClickReqLvl;
            UIEventListenerEx.Get(mReqPowerToggle.gameObject).onClick = OnClickReqPower;
            EventDelegate.Add(mReqLvlInput.onChange, OnChangeReqLvl);
            EventDelegate.Add(mReqPowerInput.onChange, OnChangeReqPower);
        }

        public override void Reset()
        {

        }
        
        public override void RegisterEvent()
        {
        }

        private void OnClickClose(UnityEngine.GameObject go)
        {
            Hide();
        }

        private void OnClickSave(UnityEngine.GameObject go)
        {
            // The Wait popup opened here is hidden again in EditGuildInfoSuccess.
            PopupManager.Instance.ShowPopup(PopupType.Wait);

            System.String manifesto = mManifestoLabel.text;
            System.String insidenotice = mInsideNoticeLabel.text;
            System.UInt32 jointype = GetJoinType();
            // GetReqLvl and GetReqPower return 0 for a switched-off requirement, so the server
            // receives 0 rather than whatever number is typed.
            System.UInt32 reqlvl = GetReqLvl();
            System.UInt32 reqpower = GetReqPower();
            NetworkClient.Instance.SendMsgLegionInfoSet(manifesto, insidenotice, jointype, reqlvl, reqpower);
        }

        /// <summary>
        /// The value is reset to "0" whichever way the toggle flips, so switching the requirement
        /// off and on again discards the earlier number; the collider follows the toggle's new
        /// value.
        /// </summary>
        private void OnClickReqLvl(UnityEngine.GameObject go)
        {
            mReqLvlCollider.enabled = mReqLvlToggle.value;
            mReqLvlInput.value = "0";
            mReqLvlLabel.text = "0";
        }
        private void OnClickReqPower(UnityEngine.GameObject go)
        {
            mReqPowerCollider.enabled = mReqPowerToggle.value;
            mReqPowerInput.value = "0";
            mReqPowerLabel.text = "0";
        }

        /// <summary>
        /// Any '-' anywhere in the text resets both label and input to "0", so a negative number
        /// does not reach the uint conversion in GetReqLvl; OnChangeReqPower does the same for
        /// power.
        /// </summary>
        private void OnChangeReqLvl()
        {
            if (mReqLvlInput.value.Contains("-"))
            {
                mReqLvlLabel.text = "0";
                mReqLvlInput.value = "0";
            }
        }

        private void OnChangeReqPower()
        {
            if (mReqPowerInput.value.Contains("-"))
            {
                mReqPowerLabel.text = "0";
                mReqPowerInput.value = "0";
            }
        }

        public override void Show()
        {
            // JoinType 0 selects the all-can-join toggle and any other value selects need-accept.
            // A requirement above 0 switches its toggle and collider on and shows the number,
            // while 0 shows "0" with both off.
            GuildBaseData baseData = RoleGuildData.Instance.SummaryData.BaseData;
            if (0 == baseData.JoinType)
            {
                mAllCanJoinToggle.value = true;
                mNeedAcceptToggle.value = false;
            }
            else
            {
                mAllCanJoinToggle.value = false;
                mNeedAcceptToggle.value = true;
            }

            if (0 < baseData.ReqLvl)
            {
                mReqLvlToggle.value = true;
                mReqLvlCollider.enabled = true;
                mReqLvlLabel.text = baseData.ReqLvl.ToString();
                mReqLvlInput.value = baseData.ReqLvl.ToString();
            }
            else
            {
                mReqLvlToggle.value = false;
                mReqLvlCollider.enabled = false;
                mReqLvlLabel.text = "0";
                mReqLvlInput.value = "0";
            }

            if (0 < baseData.ReqPower)
            {
                mReqPowerToggle.value = true;
                mReqPowerCollider.enabled = true;
                mReqPowerLabel.text = baseData.ReqPower.ToString();
                mReqPowerInput.value = baseData.ReqPower.ToString();
            }
            else
            {
                mReqPowerToggle.value = false;
                mReqPowerCollider.enabled = false;
                mReqPowerLabel.text = "0";
                mReqPowerInput.value = "0";
            }

            mManifestoLabel.text = baseData.Manifesto;
            mManifestoInput.value = baseData.Manifesto;
            mInsideNoticeLabel.text = RoleGuildData.Instance.SummaryData.InsideNotice;
            mInsideNoticeInput.value = RoleGuildData.Instance.SummaryData.InsideNotice;

            base.Show();
        }

        private uint GetJoinType()
        {
            int joinType;
            // Only the all-can-join toggle is read: when it is off the result is NeedApply,
            // whatever the need-accept toggle shows.
            if (mAllCanJoinToggle.value)
            {
                joinType = (int)EGuildJoinType.All;
            }
            else
            {
                joinType = (int)EGuildJoinType.NeedApply;
            }
            return System.Convert.ToUInt32(joinType);
        }

        private uint GetReqLvl()
        {
            // With the toggle on, the label text is parsed, e.g. "30" gives 30; text that is not a
            // whole number in uint range, such as an empty label, makes Convert.ToUInt32 throw.
            // With the toggle off the text is ignored and 0 is returned.
            return mReqLvlToggle.value ? System.Convert.ToUInt32(mReqLvlLabel.text) : 0;
        }

        private uint GetReqPower()
        {
            return mReqPowerToggle.value ? System.Convert.ToUInt32(mReqPowerLabel.text) : 0;
        }

        public void EditGuildInfoSuccess()
        {
            Hide();
            PopupManager.Instance.HidePopup(PopupType.Wait);

            // The stored values are read again from the widgets here rather than remembered from
            // OnClickSave, so they match what was sent only if the widgets did not change in
            // between.
            GuildBaseData baseData = RoleGuildData.Instance.SummaryData.BaseData;
            baseData.JoinType = GetJoinType();
            baseData.ReqLvl = GetReqLvl();
            baseData.ReqPower = GetReqPower();
            baseData.Manifesto = mManifestoLabel.text;
            RoleGuildData.Instance.SummaryData.InsideNotice = mInsideNoticeLabel.text;
            UIManager.Instance.GuildUI.SetGuildInfo();
        }
    }
}
