/*
 * Shows one guild member's profile and the actions the local player may take on that member.
 * ShowSet fills the labels and stores the member's id and name in mRoleID and mRoleName. Every
 * later action handler reads those two fields, so ShowSet must run before any button is used. Kick
 * and leader transfer go through a confirmation popup whose callback shows the wait popup and
 * sends the network message. The matching success callback then calls AcceptBackMsg, which closes
 * both the wait popup and this popup.
 */
using UnityEngine;
using UILogic;
using Common;
using Config;
using Network;
using Data;

namespace UILogic
{
    public class PopupMemberSet : PopupBase
    {
		public UIButton			mCloseButton;
		public UILabel			mNameLabel;
		public UILabel			mLvlLabel;
		public UILabel			mPowerLabel;
		public UILabel			mJobLabel;
		public UILabel			mLastLoginLabel;
		public UILabel			mSignatureLabel;
		public BoxCollider		mSignatureCollider;
        public UIButton         mSaveEditButton;
		public UIButtonEx		mWriteMailButton;
		public UIButtonEx       mPrivChatButton;
		public UIButton			mQuitGuildButton;
		public UIButtonEx		mKickOutGuildButton;
        public UIButtonEx       mPromoteButton;
		public GameObject       mHandlerObj;
		public GameObject       mContactObj;

        public UISprite mHeadSprite;
        public UISprite mVipIcon;
        public UILabel mVipLabel;

        /// <summary>
        /// Set only by ShowSet and kept until the next ShowSet, so every handler acts on the member
        /// shown most recently.
        /// </summary>
        private ulong               mRoleID;
        private string              mRoleName = string.Empty;

        public override void CheckWidgets()
        {
        }

        public override void Init()
        { }

        /// <summary>
        /// The handlers are assigned with = rather than +=, so calling this again replaces them
        /// instead of stacking them.
        /// </summary>
        public override void BindingEvent()
        {
	        UIEventListenerEx.Get(mCloseButton.gameObject).onClick					= OnClickClose;
            UIEventListenerEx.Get(mSaveEditButton.gameObject).onClick               = OnClickSaveEdit;
			UIEventListenerEx.Get(mWriteMailButton.gameObject).onClick				= OnClickWriteMail;
			UIEventListenerEx.Get(mPrivChatButton.gameObject).onClick				= OnClickPrivChat;
			UIEventListenerEx.Get(mQuitGuildButton.gameObject).onClick				= OnClickQuitGuild;
			UIEventListenerEx.Get(mKickOutGuildButton.gameObject).onClick			= OnClickKickOutGuild;
			UIEventListenerEx.Get(mPromoteButton.gameObject).onClick	            = OnClickPromote;
        }

        public override void Reset()
        {
        }

        public override void RegisterEvent() { }

        private void OnClickClose(GameObject go)
        {
            Hide();
        }

        /// <summary>
        /// The popup hides before the send, and the current signature label text is sent as is.
        /// That label can only be edited when viewing oneself, because SetOpButtonState enables its
        /// collider only then. The server reply is reported through ModifySignatureSuccess.
        /// </summary>
        private void OnClickSaveEdit(GameObject go)
        {
            Hide();
            Singleton<NetworkClient>.Instance.SendMsgLegionSetSignature(mSignatureLabel.text);
        }

		/// <summary>
		/// Opens the mail composer addressed to the stored member name with the Guild close target,
		/// then hides this popup.
		/// </summary>
		private void OnClickWriteMail(GameObject go)
		{
			Singleton<UIManager>.Instance.ReadWriteMailUI.WriteMail(ECloseRWGoto.Guild, mRoleName, null);
			Hide();
		}

        private void OnClickPrivChat(GameObject go)
        {
            Singleton<UIManager>.Instance.ChatUI.ShowPrivChat(ECloseChatGoto.Guild, mRoleName);
            Hide();
        }

        private void OnClickQuitGuild(GameObject go)
        {
		    Global.QuitGuildAgainComfirm();
        }

        private void OnClickUpgradeJob(GameObject go)
        {
        }

        /// <summary>
        /// The config template receives the member name as argument {0}. The confirm button routes
        /// to PopupComfirmDemiseDoyen, which sends nothing until the typed input passes the check.
        /// </summary>
        private void OnClickDemiseDoyen(GameObject go)
        {	
			SingleInfo			serverInfo	= Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
			string				showStr		= string.Format(serverInfo.DemiseDoyenTips, mRoleName);
			Singleton<PopupManager>.Instance.TwoButtonTipsPopup.ShowTips(showStr, PopupComfirmDemiseDoyen);
        }

		private void OnClickDelate(GameObject go)
        {
        }

		/// <summary>
		/// Same pattern as leader transfer: the formatted tip names the member, and confirming goes
		/// to PopupComfirmKickOutGuild.
		/// </summary>
		private void OnClickKickOutGuild(GameObject go)
		{
			SingleInfo 			serverInfo 	= Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
			string				showStr		= string.Format(serverInfo.KickOutGuildTips, mRoleName);

			Singleton<PopupManager>.Instance.TwoButtonTipsPopup.ShowTips(showStr, PopupComfirmKickOutGuild);
		}

        /// <summary>
        /// No confirmation step here; the id and name are handed straight to the position-change
        /// popup after this one hides.
        /// </summary>
        private void OnClickPromote(GameObject go)
        {
            Hide();
            Singleton<PopupManager>.Instance.ChangeMemberPosPopup.OpenChangeMemberPos(mRoleID, mRoleName);
        }

        /// <summary>
        /// Uses the plain two-button popup, and the confirm callback is bound before ShowTips so it
        /// is in place when the popup appears.
        /// </summary>
        private void OnClickDismissViceDoyen(GameObject go)
        {
            SingleInfo serverInfo = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
            string showStr = string.Format(serverInfo.DismissViceDoyenTips, mRoleName);

            Singleton<PopupManager>.Instance.TwoButtonPopup.BindingComfirm(PopupComfirmDismissViceDoyen);
            Singleton<PopupManager>.Instance.TwoButtonPopup.ShowTips(showStr, string.Empty);
        }

		/// <summary>
		/// If InputIsOKStr returns false, nothing happens and the tips popup stays open. Otherwise
		/// the wait popup stays up until a success callback reaches AcceptBackMsg.
		/// </summary>
		private void PopupComfirmDemiseDoyen(GameObject go)
		{
			if (Singleton<PopupManager>.Instance.TwoButtonTipsPopup.InputIsOKStr())
			{
				Singleton<PopupManager>.Instance.HidePopup(PopupType.TwoButtonTips);
				Singleton<PopupManager>.Instance.ShowPopup(PopupType.Wait);

				Singleton<NetworkClient>.Instance.SendMsgLegionTransferLeader(mRoleID);
			}
		}

        private void PopupComfirmKickOutGuild(GameObject go)
        {
			if (Singleton<PopupManager>.Instance.TwoButtonTipsPopup.InputIsOKStr())
			{
				Singleton<PopupManager>.Instance.HidePopup(PopupType.TwoButtonTips);
				Singleton<PopupManager>.Instance.ShowPopup(PopupType.Wait);

				Singleton<NetworkClient>.Instance.SendMsgLegionKick(mRoleID);
			}
        }

        /// <summary>
        /// Same gate and flow as the other typed confirmations, but it sends a promotion request
        /// for the stored member.
        /// </summary>
        private void PopupComfirmPromoteViceDoyen(GameObject go)
        {
			if (Singleton<PopupManager>.Instance.TwoButtonTipsPopup.InputIsOKStr())
			{
				Singleton<PopupManager>.Instance.HidePopup(PopupType.TwoButtonTips);
				Singleton<PopupManager>.Instance.ShowPopup(PopupType.Wait);

				Singleton<NetworkClient>.Instance.SendMsgLegionPromotion(mRoleID);
			}
        }

        /// <summary>
        /// No typed-input check here, because the plain two-button popup was used; confirming
        /// immediately shows the wait popup and sends.
        /// </summary>
        private void PopupComfirmDismissViceDoyen(GameObject go)
        {
            Singleton<PopupManager>.Instance.HidePopup(PopupType.TwoButton);
            Singleton<PopupManager>.Instance.ShowPopup(PopupType.Wait);

            Singleton<NetworkClient>.Instance.SendMsgLegionResignVice(mRoleID);
        }

        /// <summary>
        /// The id is stored before SetOpButtonState because that method compares mRoleID with the
        /// player's own id. The head atlas is looked up from the sprite name and set before
        /// spriteName, so the name resolves in the right atlas.
        /// </summary>
        public void ShowSet(GuildMemberData memberInfo)
        {
            mRoleID = memberInfo.ID;
            mRoleName = memberInfo.Name;

            SetOpButtonState(memberInfo.Position);

            mNameLabel.text = memberInfo.Name;
            mLvlLabel.text = memberInfo.Lvl.ToString();
            mPowerLabel.text = Global.PowerToFormatString(memberInfo.Power);
            string headSpriteName = Global.GetHeadSpriteName(memberInfo.Head);
            mHeadSprite.atlas = AllAtlas.Instance.GetAtlas(headSpriteName);
            mHeadSprite.spriteName = headSpriteName;

            mVipLabel.text = memberInfo.VipLvl.ToString();
            mJobLabel.text = Singleton<RoleGuildData>.Instance.GetPosName((int)memberInfo.Position);
            // The seconds elapsed since the last login become a coarse text; see FormatLastLogin.
            int toNowSumSeconds = Global.CalculateToNowSumSeconds(memberInfo.LastLogin);
            mLastLoginLabel.text = FormatLastLogin(toNowSumSeconds);
            mSignatureLabel.text = memberInfo.Signature;

			Singleton<PopupManager>.Instance.ShowPopup(PopupType.MemberSet);
        }

        /// <summary>
        /// The text uses whole days when t is at least 86400, else whole hours. For example, 90000
        /// gives 1 plus DayStr and 7200 gives 2 plus HourStr. Anything below 3600, including zero
        /// or negative values, is shown as 1 plus HourStr. Division truncates, so 172799 still
        /// reads as 1 day.
        /// </summary>
        private string FormatLastLogin(int t)
        {
            SingleInfo singleInfo = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();

            if (t >= 86400L)
            {
                long nv = t / 86400L;
                return string.Format(singleInfo.LastLoginTime, nv + singleInfo.DayStr);
            }
            else if (t >= 3600L)
            {
                long nv = t / 3600L;
                return string.Format(singleInfo.LastLoginTime, nv + singleInfo.HourStr);
            }

            return string.Format(singleInfo.LastLoginTime, 1 + singleInfo.HourStr);
        }

		private void SetOpButtonState(uint checkRolePos)
        {
			// When the member is the local player, signature editing, save and quit are available.
			// The mail, chat, promote and kick buttons stay visible but are disabled, and the
			// handler and contact groups are hidden.
			if (mRoleID == Singleton<RoleBaseData>.Instance.ID)  //自己置灰
			{
				mSignatureCollider.enabled 				    = true;
				mWriteMailButton.isEnabled					= false;
				mPrivChatButton.isEnabled 					= false;
				mPromoteButton.isEnabled 				    = false;
				mKickOutGuildButton.isEnabled 				= false;
                mSaveEditButton.gameObject.SetActive(true);
				mQuitGuildButton.gameObject.SetActive(true);
				mKickOutGuildButton.gameObject.SetActive(true);
				mPromoteButton.gameObject.SetActive(true);
                mSaveEditButton.gameObject.SetActive(true);
                mHandlerObj.SetActive(false);
                mContactObj.SetActive(false);
			}
			else
			{
                // For any other member, signature editing and save and quit are turned off, mail
                // and chat are enabled, and the handler and contact groups are shown.
                mSignatureCollider.enabled = false;
				mWriteMailButton.isEnabled					        = true;
				mPrivChatButton.isEnabled 					            = true;
                mSaveEditButton.gameObject.SetActive(false);
				mQuitGuildButton.gameObject.SetActive(false);
                mHandlerObj.SetActive(true);
                mContactObj.SetActive(true);

				// The viewer's own guild position decides the management buttons. Value 3 enables
				// kick and promote for anyone. Value 2 enables them only when the target's
				// position is 0 or 1, so a target at 2 or 3 gets disabled buttons. Values 0 and 1
				// show both buttons disabled.
				uint ownPosition = Singleton<RoleGuildData>.Instance.GuildPos;
                if (ownPosition == 3u)
				{
					mKickOutGuildButton.gameObject.SetActive(true);
					mKickOutGuildButton.isEnabled					= true;
					mPromoteButton.gameObject.SetActive(true);
					mPromoteButton.isEnabled 					    = true;
				}
                else if (ownPosition == 2u)
                {
                    mPromoteButton.gameObject.SetActive(true);
                    mKickOutGuildButton.gameObject.SetActive(true);

                    if (checkRolePos == 1u || checkRolePos == 0u)
                    {
                        mKickOutGuildButton.isEnabled = true;
                        mPromoteButton.isEnabled = true;
                    }
                    else
                    {
                        mKickOutGuildButton.isEnabled = false;
                        mPromoteButton.isEnabled = false;
                    }
                }
				else if (ownPosition == 0u || ownPosition == 1u)
				{
					mKickOutGuildButton.gameObject.SetActive(true);
					mKickOutGuildButton.isEnabled					= false;
					mPromoteButton.gameObject.SetActive(true);
					mPromoteButton.isEnabled 					    = false;
				}
				else
				{
					// For any other value the error is logged, and the kick and promote buttons
					// keep whatever state the previous call left them in.
					Output.Error(string.Format("PopupMemberSet.SetOpButtonState(), ownPosition={0} is error", ownPosition));
				}
			}
        }

		/// <summary>
		/// Shared by the four success callbacks: it clears the wait popup opened by the confirm
		/// handlers, then hides this popup.
		/// </summary>
		private void AcceptBackMsg()
		{
			Singleton<PopupManager>.Instance.HidePopup(PopupType.Wait) ;
			Hide();
		}

        public void DemiseDoyenSuccess()
        {
			AcceptBackMsg();
        }
		
		public void KickOutGuildSuccess()
		{
			AcceptBackMsg();
		}

        public void PromoteViceDoyenSuccess()
        {
            AcceptBackMsg();
        }

        public void DismissViceDoyenSuccess()
        {
            AcceptBackMsg();
        }

        /// <summary>
        /// Only a tip is shown here, because OnClickSaveEdit already hid the popup before sending.
        /// </summary>
        public void ModifySignatureSuccess()
        {
            SingleInfo serverInfo = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
            FlyTips.ShowSingle(serverInfo.SaveSignatureSuccess);
        }
    }
}
