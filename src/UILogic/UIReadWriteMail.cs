/*
 * Mail screen with two modes, read and write, sharing one set of widgets. ReadMail and WriteMail
 * are the entry points. Each sets mGotoUI (where closing returns) and switches state through
 * SetUIState, which clears every field, and only then fills the fields. Read mode can delete the
 * mail or claim its attachment. Write mode validates and sends, and SendBack handles the reply by
 * recording the sent mail locally and returning. AwardSuccess receives the claim result and hides
 * the wait popup that the click opened.
 */
using UnityEngine;
using Common;
using Config;
using Network;
using Data;

namespace UILogic
{
    public class UIReadWriteMail : UIBase
    {
        public UIButton mCloseButton = null;
        public UILabel mNameLabel = null;

        public UIButtonEx mAcceptButton = null;

        public UILabel mSrcLabel = null;
        public UILabel mRoleNameLabel = null;

        public UILabel mTitleLabel = null;
        public UILabel mTimeLabel = null;
        public UILabel mContentLabel = null;

        public UIButton mDeleteButton = null;
        public UIButtonEx mWriteButton = null;
        public UIButton mSendButton = null;

        public BoxCollider mRoleNameBoxCollider = null;
        public BoxCollider mTitleBoxCollider = null;
        public BoxCollider mContentBoxCollider = null;

        public UIInput mRoleNameInput = null;
        public UIInput mTitleInput = null;
        public UIInput mContentInput = null;

        public Transform mRewardContentTF = null;
        public UILabel mRewardContentLabel = null;
        public UIButtonEx mAwardButton = null;
        public UILabel mAwardLabel = null;
        public SingleGoodsGO[] RewardArray = null;

        // 阅读界面的邮件对象
        private Data.MailData mCurMailData = new Data.MailData();

        /// <summary>
        /// Screen that ReadMail returns to on close. ReadMail always sets Mail; WriteMail sets
        /// whatever the caller passes.
        /// </summary>
        private ECloseRWGoto mGotoUI = ECloseRWGoto.Mail;
        /// <summary>
        /// Which mailbox the current mail belongs to; it decides which delete message and which
        /// list removal OnClickDelete uses.
        /// </summary>
        private ECheckMailType mCheckMailType = ECheckMailType.Accept;

        public override void CheckWidgets()
        {
        }

        public override void Init()
        {
        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(mCloseButton.gameObject).onClick = OnClickClose;
            UIEventListenerEx.Get(mAcceptButton.gameObject).onClick = OnClickAccept;
            UIEventListenerEx.Get(mDeleteButton.gameObject).onClick = OnClickDelete;
            UIEventListenerEx.Get(mWriteButton.gameObject).onClick = OnClickWrite;
            UIEventListenerEx.Get(mSendButton.gameObject).onClick = OnClickSend;
            UIEventListenerEx.Get(mAwardButton.gameObject).onClick = OnClickAward;
        }

        /// <summary>
        /// Returns to read mode with every field empty.
        /// </summary>
        public override void Reset()
        {
            SetUIState(ERWState.Read);
        }

        public override void RegisterEvent()
        {
        }

        /// <summary>
        /// Plays the configured open-mail sound each time the screen is shown.
        /// </summary>
        public override void Show()
        {
            base.Show();

            SoundInfo soundInfo = Singleton<ConfigManager>.Instance.SoundConfig.GetInfo();
            Common.Singleton<Common.SoundManager>.Instance.PlayOther(soundInfo.openMail);
        }

        #region 事件响应

        private void OnClickClose(GameObject go)
        {
            ReturnPreviousUI();
        }

        /// <summary>
        /// Opens the contacts popup in its write-mail fill mode. This button is enabled only in
        /// write mode (see SetInputEnabled).
        /// </summary>
        private void OnClickAccept(GameObject go)
        {
            Singleton<PopupManager>.Instance.ContactsPopup.ShowTab(EContactsTab.Contacts, EFillNameType.WriteMail);
        }

        /// <summary>
        /// A mail with an unclaimed attachment cannot be deleted; the player gets a tip and nothing
        /// is sent. Otherwise the delete message is sent and the row is removed from the mail list
        /// at once, without waiting for a reply. The screen then goes back to the mail list
        /// directly, not through ReturnPreviousUI.
        /// </summary>
        private void OnClickDelete(GameObject go)
        {
            if (CanAwardMail())
            {
                SingleInfo info = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
                Singleton<PopupManager>.Instance.TipsPopup.ShowTips(info.DeleteRewardMailTips);
                return;
            }
            
            switch (mCheckMailType)
            {
                case ECheckMailType.Accept:
                    Singleton<NetworkClient>.Instance.SendMsgMailAcceptDel(mCurMailData.Base.Index);
                    Singleton<UIManager>.Instance.MailUI.RemoveAcceptItem(mCurMailData.Base.Index);
                    break;
                case ECheckMailType.Send:
                    Singleton<NetworkClient>.Instance.SendMsgMailSendDel(mCurMailData.Base.Index);
                    Singleton<UIManager>.Instance.MailUI.RemoveSendItem(mCurMailData.Base.Index);
                    break;
            }
            
            Singleton<UIManager>.Instance.ShowUI(UIType.Mail);
        }

        /// <summary>
        /// Reply: switches to write mode, which clears all fields, then hides the attachment panel
        /// and prefills the recipient with the current mail's source. mGotoUI keeps the value
        /// ReadMail set.
        /// </summary>
        private void OnClickWrite(GameObject go)
        {
            SetUIState(ERWState.Write);
            SetRewardInfoVisible(false);
            SetRoleName(mCurMailData.Src);
        }

        /// <summary>
        /// Sends the label texts, not the input values. The wait popup stays up until SendBack
        /// hides it.
        /// </summary>
        private void OnClickSend(GameObject go)
        {
            if (JudgeCanSend())
            {
                Singleton<PopupManager>.Instance.ShowPopup(PopupType.Wait);

                string toName = mRoleNameLabel.text;
                string title = mTitleLabel.text;
                string content = mContentLabel.text;
                Singleton<NetworkClient>.Instance.SendMsgMailSend(toName, title, content);
            }
        }

        /// <summary>
        /// Claims the current mail's attachment; AwardSuccess later hides the wait popup and
        /// disables the button.
        /// </summary>
        private void OnClickAward(GameObject go)
        {
            Singleton<PopupManager>.Instance.ShowPopup(PopupType.Wait);
            Singleton<NetworkClient>.Instance.SendMsgMailGetItem(mCurMailData.Base.Index);
        }

        #endregion

        /// <summary>
        /// Read mode locks the inputs and shows delete and write; write mode unlocks them and shows
        /// only send. Both modes end by clearing name, title, time and content, so any filling must
        /// happen after this call.
        /// </summary>
        private void SetUIState(ERWState state)
        {
            SingleInfo singleInfo = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
            switch (state)
            {
                case ERWState.Read:
                    SetInputEnabled(false);
                    SetButtonVisible(true, true, false);
                    mNameLabel.text = singleInfo.checkMail;
                    break;
                case ERWState.Write:
                    SetInputEnabled(true);
                    SetButtonVisible(false, false, true);
                    mNameLabel.text = singleInfo.writeMail;
                    mSrcLabel.text = singleInfo.accepter;
                    break;
            }

            mRoleNameLabel.text = string.Empty;
            mRoleNameInput.value = string.Empty;
            mTitleLabel.text = string.Empty;
            mTitleInput.value = string.Empty;
            mTimeLabel.text = string.Empty;
            SetContentInputValue(string.Empty);
            mContentLabel.text = string.Empty;
        }

        private void SetInputEnabled(bool enabled)
        {
            mAcceptButton.isEnabled = enabled;
            mTitleBoxCollider.enabled = enabled;
            mRoleNameBoxCollider.enabled = enabled;
            mContentBoxCollider.enabled = enabled;
        }

        private void SetWriteEnabled(bool enabled)
        {
            mWriteButton.isEnabled = enabled;
        }

        private void SetButtonVisible(bool delete, bool write, bool send)
        {
            mDeleteButton.gameObject.SetActive(delete);
            mWriteButton.gameObject.SetActive(write);
            mSendButton.gameObject.SetActive(send);
        }

        /// <summary>
        /// Checks in order that the recipient is not blank, the content is not empty, and the
        /// recipient is not the player. Spaces are removed only for these checks, so " Bob " is
        /// compared as "Bob". An all-space name counts as blank, and both name fields are then
        /// cleared.
        /// </summary>
        private bool JudgeCanSend()
        {
            SingleInfo singleInfo = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
            string roleName = mRoleNameLabel.text.Replace(" ", string.Empty);
            if (roleName == string.Empty)
            {
                mRoleNameLabel.text = string.Empty;
                mRoleNameInput.value = string.Empty;
                Singleton<PopupManager>.Instance.ComfirmPopup.ShowTips(singleInfo.needInputName);
                return false;
            }

            if (mContentLabel.text == string.Empty)
            {
                Singleton<PopupManager>.Instance.ComfirmPopup.ShowTips(singleInfo.needInputContent);
                return false;
            }

            if (roleName == Singleton<RoleBaseData>.Instance.RoleName)
            {
                Singleton<PopupManager>.Instance.ComfirmPopup.ShowTips(singleInfo.SendMailToOneselfTips);
                return false;
            }

            return true;
        }

        // 查看邮件
        public void ReadMail(ECheckMailType type, Data.MailData mailData)
        {
            // Closing after reading always returns to the mail list.
            mGotoUI = ECloseRWGoto.Mail;
            mCheckMailType = type;
            mCurMailData = mailData;

            SetUIState(ERWState.Read);

            // A RoleID of 0 disables the write (reply) button; mails recorded in SendBack use 1.
            bool bSelfMail = mailData.Base.RoleID == 0;
            SetWriteEnabled(!bSelfMail);

            SingleInfo singleInfo = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
            if (type == ECheckMailType.Accept)
            {
                mSrcLabel.text = singleInfo.sender;
            }
            else
            {
                mSrcLabel.text = singleInfo.accepter;
            }

            // Literal backslash-n sequences in the stored content become real line breaks. The
            // text goes to both the plain content label and the reward-panel label, because only
            // one of them is visible at a time.
            string content = mCurMailData.Base.Content.Replace("\\n", "\n");

            SetRoleName(mCurMailData.Src);
            SetTitle(mCurMailData.Base.Title);
            mTimeLabel.text = mCurMailData.Base.Time;
            SetContentInputValue(content);
            mContentLabel.text = content;            
            mRewardContentLabel.text = content;
            // Shows or hides the reward panel and fills it.
            FillRewardInfo(mailData.Reward);

            Singleton<UIManager>.Instance.ShowUI(UIType.ReadWriteMail);
        }

        /// <summary>
        /// Without a reward, only the plain content area is shown. Otherwise reward entries fill
        /// RewardArray slots in order and the remaining slots are hidden; for example, 3 entries
        /// with 5 slots fill slots 0 to 2 and hide 3 and 4.
        /// </summary>
        private void FillRewardInfo(Data.MailReward data)
        {
            SetRewardInfoVisible(data.HaveReward);
            if (!data.HaveReward)
            {
                return;
            }

            SetAwardEnabled(data.CanAward);
            var rewardList = Global.MakeRewardList((uint)data.Gold, data.Prestige, data.Exp, data.ItemList, data.TankList);
            int index = 0;
            foreach (var rewardData in rewardList)
            {
                RewardArray[index++].InitGoods(rewardData.GoodsType, rewardData.ID, rewardData.Count);
            }
            for (int i = index; i < RewardArray.Length; ++i)
            {
                SingleGoodsGO item = RewardArray[i];
                item.gameObject.SetActive(false);
            }
        }

        public void AwardSuccess()
        {
            Singleton<PopupManager>.Instance.HidePopup(PopupType.Wait);
            SetAwardEnabled(false);
        }

        /// <summary>
        /// The caption reads the claim text when the button is enabled and the already-claimed text
        /// when it is disabled, so button state and caption always change together.
        /// </summary>
        private void SetAwardEnabled(bool enabled)
        {
            mAwardButton.isEnabled = enabled;

            
            SingleInfo singleInfo = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
            if (enabled)
            {
                mAwardLabel.text = singleInfo.GetRewardStr;
            }
            else
            {
                mAwardLabel.text = singleInfo.AlreadyAwardStr;
            }
        }

        /// <summary>
        /// The plain content area and the reward panel are never shown together.
        /// </summary>
        private void SetRewardInfoVisible(bool rewardInfoVisible)
        {
            mContentBoxCollider.gameObject.SetActive(!rewardInfoVisible);
            mRewardContentTF.gameObject.SetActive(rewardInfoVisible);
        }

        // 写邮件
        public void WriteMail(ECloseRWGoto ui, string toName = "", Data.MailData mailData = null)
        {
            // Shows the screen before setting the state. A non-empty toName fills the recipient.
            // When mailData is given, its source overrides that name and its title is copied.
            Singleton<UIManager>.Instance.ShowUI(UIType.ReadWriteMail);

            mGotoUI = ui;

            SetUIState(ERWState.Write);

            if (toName != string.Empty)
            {
                SetRoleName(toName);
            }

            if (mailData != null)
            {
                SetRoleName(mailData.Src);
                SetTitle(mailData.Base.Title);
            }

            SetRewardInfoVisible(false);
        }

        // 写邮件返回
        public void SendBack(uint msgID, uint errorCode, uint index, string time)
        {
            Singleton<PopupManager>.Instance.HidePopup(PopupType.Wait);

            // An errorCode of 0 means success. Any other code becomes a tip through
            // GetErrorCodeTips, and the screen stays in write mode with its text intact.
            if (errorCode == 0)
            {
                string sendSuccess = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo().mailSendSuccess;
                FlyTips.ShowSingle(sendSuccess);

                // Builds the sent mail locally from the label texts plus the server's index and
                // time, marked as read, so the send list can show it without reloading.
                Data.MailData data = new Data.MailData();
                data.Src = mRoleNameLabel.text;
                data.Base.Index = index;
                data.Base.RoleID = 1;    // 表示该邮件已经发送
                data.Base.Time = time;
                data.Base.Title = mTitleLabel.text;
                data.Base.Content = mContentLabel.text;
                data.Base.Readed = true;

                // 收集新写普通邮件数据
                Singleton<RoleMailData>.Instance.AddSendData(data);

                // 新普通邮件添加到按钮前面
                Singleton<UIManager>.Instance.MailUI.AddNewSendItem(data);

                // Returns to the screen stored in mGotoUI.
                ReturnPreviousUI();
            }
            else
            {
                string errorCodeTips = Global.GetErrorCodeTips(msgID, errorCode);
                Singleton<PopupManager>.Instance.ComfirmPopup.ShowTips(errorCodeTips);
            }
        }

        /// <summary>
        /// Keeps the input and its label in step; public so other screens can fill in the
        /// recipient.
        /// </summary>
        public void SetRoleName(string roleName)
        {
            mRoleNameInput.value = roleName;
            mRoleNameLabel.text = roleName;
        }

        private void SetTitle(string title)
        {
            mTitleInput.value = title;
            mTitleLabel.text = title;
        }

        /// <summary>
        /// The Guild and PlayerInfo destinations also reopen popups on top of the screen, with
        /// PlayerInfo showing TargetInfo first and then PlayerInfo. Nothing and PlayerInfo both
        /// land on the main screen.
        /// </summary>
        private void ReturnPreviousUI()
        {
            switch (mGotoUI)
            {
                case ECloseRWGoto.Mail:
                    Singleton<UIManager>.Instance.ShowUI(UIType.Mail);
                    break;
                case ECloseRWGoto.Chat:
                    Singleton<UIManager>.Instance.ShowUI(UIType.Chat);
                    break;
                case ECloseRWGoto.Guild:
                    Singleton<UIManager>.Instance.ShowUI(UIType.Guild);
                    Singleton<PopupManager>.Instance.ShowPopup(PopupType.MemberSet);
                    break;
                case ECloseRWGoto.PlayerInfo:
                    Singleton<UIManager>.Instance.ShowUI(UIType.Main);
                    Singleton<PopupManager>.Instance.ShowPopup(PopupType.TargetInfo);
                    Singleton<PopupManager>.Instance.ShowPopup(PopupType.PlayerInfo);
                    break;
                case ECloseRWGoto.Nothing:
                    Singleton<UIManager>.Instance.ShowUI(UIType.Main);
                    break;
            }
        }

        /// <summary>
        /// Setting supportEncoding to its opposite and then back to true makes the final assignment
        /// always a change of value, even when the flag was already true.
        /// </summary>
        private void SetContentInputValue(string text)
        {
            mContentInput.value = text;
            mContentLabel.supportEncoding = !mContentLabel.supportEncoding;
            mContentLabel.supportEncoding = true;
        }

        /// <summary>
        /// True only when the mail has an attachment that has not been claimed yet.
        /// </summary>
        private bool CanAwardMail()
        {
            //删除的时候，必须有物品附加，并且没有领取奖励
            if (mCurMailData != null)
            {
                return mCurMailData.Reward.HaveReward && mCurMailData.Reward.CanAward;
            }
            
            return false;
        }
    }
}
