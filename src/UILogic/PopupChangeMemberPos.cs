/*
 * Lets a guild member change another member's position or hand over leadership.
 * OpenChangeMemberPos shows the popup and stores the target. It then calls GuildPosChangeSet,
 * which decides from the viewer's own position which options can be clicked. Confirm either asks
 * for a leadership transfer through the two-button popup or sends a position change. Both paths
 * show the Wait popup first, and ChangePosSuccess or GuildLeaderChangeSuccess closes it together
 * with this popup.
 */
using System;
using UnityEngine;
using Common;
using Config;
using packet;

namespace UILogic
{
    /// <summary>
    /// <Configuration>
    /// <AutoGenerateBindings>True</AutoGenerateBindings>
    /// <GenerateCBinding>False</GenerateCBinding>
    /// <GenerateLuaBinding>True</GenerateLuaBinding>
    /// <GenerateJSBinding>False</GenerateJSBinding>
    /// <GenerateJSBindingD>False</GenerateJSBindingD>
    /// <SaveBindingsPath>GameRes/scripts/Logic/</SaveBindingsPath>
    /// <OverWriteExistingFiles>True</OverWriteExistingFiles>
    /// </Configuration>
    /// </summary>
    public class PopupChangeMemberPos : PopupBase
    {
        public UIButton mCloseButton;
        public UIButton mConfirmButton;
        public UILabel mDesLabel;

        public UIToggle mToggle1;
        public UIToggle mToggle2;
        public UIToggle mToggle3;
        public UIToggle mToggle4;
        public GameObject mEnableBg1;
        public GameObject mEnableBg2;
        public GameObject mEnableBg3;
        public GameObject mEnableBg4;

        public BoxCollider mCollider1;
        public BoxCollider mCollider2;
        public BoxCollider mCollider3;
        public BoxCollider mCollider4;

        /// <summary>
        /// Target member's id and name, set by OpenChangeMemberPos and read by the confirm paths.
        /// </summary>
        private ulong mRoleId;
        string mRoleName = string.Empty;

        /// <summary>
        /// Config row cached on first use; see GetSingleInfo.
        /// </summary>
        private SingleInfo m_SingleInfo;

        //构造函数
		public PopupChangeMemberPos()
		{}
		public override void CheckWidgets()
		{}

		public override void Init()
		{}

		public override void BindingEvent()
		{
            UIEventListenerEx.Get(mCloseButton.gameObject).onClick = OnClickClose;
            UIEventListenerEx.Get(mConfirmButton.gameObject).onClick = OnClickConfirm;	
		}

		public override void Reset()
		{ }
		

		void OnClickClose(GameObject go)
		{
			Singleton<PopupManager>.Instance.HidePopup(PopupType.ChangeMemberPos);
		}

        void OnClickConfirm(GameObject go)
        {
            // The first toggle means leadership transfer, which goes through a confirmation popup
            // instead of a position request.
            if(mToggle1.value)
            {
                ConfirmTips();
                return;
            }

            int pos = -1;
            // Toggles 2, 3 and 4 map to positions 2, 1 and 0, with -1 meaning unchecked.
            int toggle2 = mToggle2.value ? (int)2 : -1;
            int toggle3 = mToggle3.value ? (int)1 : -1;
            int toggle4 = mToggle4.value ? (int)0 : -1;
            if (toggle2.Equals(-1) && toggle3.Equals(-1) && toggle4.Equals(-1))
            {
				FlyTips.ShowSingle(GetSingleInfo().GuildPosChangeTipsStr);
                return;
            }

            // If several toggles are on, the first in the order 2, 3, 4 wins, so the highest
            // position is requested.
            if(!toggle2.Equals(-1))
            {
                pos = toggle2;
            }
            else if(!toggle3.Equals(-1))
            {
                pos = toggle3;
            }
            else if(!toggle4.Equals(-1))
            {
                pos = toggle4;
            }

            // A request for the position the target already holds is refused with a tip, and no
            // message is sent.
            Data.GuildMemberData myTbl = Data.RoleGuildData.Instance.GetMemberData(mRoleId);
            if (pos.Equals((int)myTbl.Position))
            {
				FlyTips.ShowSingle(GetSingleInfo().GuildPosEqualsTipsStr);
                return;
            }
            
            //已经选择了职位  并且和当前不一样，进行请求
            Singleton<PopupManager>.Instance.ShowPopup(PopupType.Wait);
            Singleton<Network.NetworkClient>.Instance.SendMsgLegionChangePos(mRoleId, (uint)pos);            
        }

        /// <summary>
        /// Shows the popup before filling it; the target's name is formatted into
        /// ChangeMemberPosTips for the description.
        /// </summary>
        public void OpenChangeMemberPos(ulong roleId, string roleName)
        {
            Singleton<PopupManager>.Instance.ShowPopup(PopupType.ChangeMemberPos);
            //这两个是要被替换的成员信息
            mRoleId = roleId;
            mRoleName = roleName;
            mDesLabel.text = string.Format(this.GetSingleInfo().ChangeMemberPosTips, roleName);
            GuildPosChangeSet();
        }

        /// <summary>
        /// 军团职位权限设置
        /// </summary>
        void GuildPosChangeSet()
        {
            Data.GuildMemberData myTbl = Data.RoleGuildData.Instance.GetMemberData(Data.RoleBaseData.Instance.ID);
            switch (myTbl.Position)
            {
                case 0:
                    mCollider1.enabled = false;
                    mCollider2.enabled = false;
                    mCollider3.enabled = false;
                    mCollider4.enabled = false;
                    mEnableBg1.SetActive(true);
                    mEnableBg2.SetActive(true);
                    mEnableBg3.SetActive(true);
                    mEnableBg4.SetActive(true);
                    break;
                case 1:
                    mCollider1.enabled = true;
                    mCollider2.enabled = false;
                    mCollider3.enabled = false;
                    mCollider4.enabled = false;
                    mEnableBg1.SetActive(false);
                    mEnableBg2.SetActive(true);
                    mEnableBg3.SetActive(true);
                    mEnableBg4.SetActive(true);
                    break;
                case 2:
                    mCollider1.enabled = false;
                    mCollider2.enabled = false;
                    mCollider3.enabled = true;
                    mCollider4.enabled = true;
                    mEnableBg1.SetActive(true);
                    mEnableBg2.SetActive(true);
                    mEnableBg3.SetActive(false);
                    mEnableBg4.SetActive(false);
                    break;
                case 3:
                    mToggle1.enabled = true;
                    mToggle2.enabled = true;
                    mToggle3.enabled = true;
                    mToggle4.enabled = true;
                    mEnableBg1.SetActive(false);
                    mEnableBg2.SetActive(false);
                    mEnableBg3.SetActive(false);
                    mEnableBg4.SetActive(false);                    
                    bool isR1Dayon = true;
                    SelectMemberPos(isR1Dayon);
                    break;
            }
        }

        /// <summary>
        /// Checks the toggle that matches the target's current position (2 to toggle 2, 1 to toggle
        /// 3, 0 to toggle 4) and clears the rest. Any other position leaves the toggles as they
        /// are, and a false flag does nothing.
        /// </summary>
        void SelectMemberPos(bool isR1Doyen)
        {
            if (isR1Doyen)
            {
                Data.GuildMemberData curMenberTable = Data.RoleGuildData.Instance.GetMemberData(mRoleId);
                if (curMenberTable.Position == 2)
                {
                    mToggle1.value = false;
                    mToggle2.value = true;
                    mToggle3.value = false;
                    mToggle4.value = false;
                }
                else if (curMenberTable.Position == 1)
                {
                    mToggle1.value = false;
                    mToggle2.value = false;
                    mToggle3.value = true;
                    mToggle4.value = false;
                }
                else if (curMenberTable.Position == 0)
                {
                    mToggle1.value = false;
                    mToggle2.value = false;
                    mToggle3.value = false;
                    mToggle4.value = true;
                }
            }
        }

        /// <summary>
        /// Loads the config row on first use and returns the same object after that.
        /// </summary>
        public SingleInfo GetSingleInfo()
        {
            if (m_SingleInfo == null)
            {
                m_SingleInfo = Common.Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
            }
            return m_SingleInfo;
        }

        void ConfirmTips()
        {
            // Formats the target's name into the confirmation text and binds OnClickCallBack as
            // the confirm handler.
            SingleInfo singleInfo = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
            string confirmStr = string.Format(singleInfo.ConfirmTransferHeads, mRoleName);
            Singleton<PopupManager>.Instance.TwoButtonPopup.ShowTips(confirmStr, string.Empty);
            Singleton<PopupManager>.Instance.TwoButtonPopup.BindingComfirm(OnClickCallBack);
        }

        /// <summary>
        /// Runs from the two-button popup's confirm: it closes that popup, shows Wait and sends the
        /// transfer for the target.
        /// </summary>
        void OnClickCallBack(GameObject go)
        {
            Singleton<PopupManager>.Instance.HidePopup(PopupType.TwoButton);
            Singleton<PopupManager>.Instance.ShowPopup(PopupType.Wait);
            Singleton<Network.NetworkClient>.Instance.SendMsgLegionTransferLeader(mRoleId);      
        }

        /// <summary>
        /// Closes the Wait popup and this popup, then shows the success tip.
        /// </summary>
        public void ChangePosSuccess()
        {
            Singleton<PopupManager>.Instance.HidePopup(PopupType.Wait);
            Singleton<PopupManager>.Instance.HidePopup(PopupType.ChangeMemberPos);
            FlyTips.ShowSingle(GetSingleInfo().GuildPosChangeSuccessTips);
        }

        public void GuildLeaderChangeSuccess()
        {
            Singleton<PopupManager>.Instance.HidePopup(PopupType.Wait);
            Singleton<PopupManager>.Instance.HidePopup(PopupType.ChangeMemberPos);
            FlyTips.ShowSingle(GetSingleInfo().GuildLeaderChangeSuccessTips);
        }
    }
}
