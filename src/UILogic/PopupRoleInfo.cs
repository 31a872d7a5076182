/*
 * Shows a player's profile from a ChatBaseData entry and offers actions on that player: writing
 * mail, opening a private chat, masking, and adding as a contact. ShowRoleInfo must run before any
 * button is used, because each action reads the mRoleName or mRoleID it stores. Masking and adding
 * a contact both go through the shared two-button popup. The click handler binds a confirm
 * callback and shows the prompt, and only that callback changes the mask or contact data, closes
 * this popup and shows a fly tip. The join-guild button is shown only when the viewer holds a post
 * in an army group and the target belongs to none.
 */
using UnityEngine;
using Common;
using Config;
using Plugin;
using Data;
using Network;
using ClientServerCommon;

namespace UILogic
{
    /// <summary>
    /// 角色信息弹出框
    /// </summary>
    public class PopupRoleInfo : PopupBase
    {
        /// <summary>
        /// Set by ShowRoleInfo from the chat entry and empty until then; read later by the mail,
        /// private chat, mask and contact actions.
        /// </summary>
        private string mRoleName = string.Empty;   /// 角色名
        /// <summary>
        /// Set by ShowRoleInfo. It is compared with the local role's ID and sent as a string when a
        /// contact is added.
        /// </summary>
        private ulong  mRoleID;                    /// 角色ID

        public UIButton  mJoinGuildButton;         /// 加入联盟按钮
        public UIButton  mCloseButton;             /// 关闭按钮
        public UISprite  mHeadSprite;              /// 头像图标
        public UILabel   mIDLabel;                 /// 玩家ID
        public UILabel   mNameLabel;               /// 玩家名称
        public UISprite  mRankSprite;              /// 军衔图标
        public UILabel   mPowerLabel;              /// 军力
        public UILabel   mArmyGroupLabel;          /// 军团
        public UIButton  mWriteButton;             /// 写信按钮
        public UIButton  mPrivateButton;           /// 私聊按钮
        public UIButton  mMaskButton;              /// 屏蔽按钮
        public UIButton  mContactsButton;          /// 联系人按钮
        /// <summary>
        /// After ShowRoleInfo exactly one of this and mNotExistButtonSprite is active: this one
        /// when viewing another player, the other when viewing oneself.
        /// </summary>
        public UISprite  mExistButtonSprite;       /// 4个按钮存在的背景图片
        public UISprite  mNotExistButtonSprite;    /// 1个按钮存在的背景图片

        /// <summary>
        /// 初始化空间
        /// </summary>
        public override void CheckWidgets()
        {
            
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        public override void Init()
        {

        }

        /// <summary>
        /// 绑定事件
        /// </summary>
        public override void BindingEvent()
        {
            // Handlers are assigned with = rather than added with +=, so each button carries one
            // handler from this popup.
            UIEventListenerEx.Get(mCloseButton.gameObject).onClick    = OnClickClose;
            UIEventListenerEx.Get(mWriteButton.gameObject).onClick    = OnClickWrite;
            UIEventListenerEx.Get(mPrivateButton.gameObject).onClick  = OnClickPrivate;
            UIEventListenerEx.Get(mMaskButton.gameObject).onClick     = OnClickMask;
            UIEventListenerEx.Get(mContactsButton.gameObject).onClick = OnClickContacts;
            UIEventListenerEx.Get(mJoinGuildButton.gameObject).onClick = OnClickJoinGuild;
        }

        /// <summary>
        /// 重置面板状态
        /// </summary>
        public override void Reset()
        {

        }

        /// <summary>
        /// 注册事件
        /// </summary>
        public override void RegisterEvent()
        {

        }

        /// <summary>
        /// 界面关闭
        /// </summary>
        /// <param name="go"></param>
        private void OnClickClose(GameObject go)
        {
            Hide();
        }

        /// <summary>
        /// 界面写邮件
        /// </summary>
        /// <param name="go"></param>
        private void OnClickWrite(GameObject go)
        {
            // Hands the stored role name to the mail writer, with ECloseRWGoto.Chat and null,
            // before closing this popup.
            UIManager.Instance.ReadWriteMailUI.WriteMail(ECloseRWGoto.Chat, mRoleName, null);
            Hide();
        }

        /// <summary>
        /// 界面私聊
        /// </summary>
        /// <param name="go"></param>
        private void OnClickPrivate(GameObject go)
        {
            // The private chat is opened with the stored role name before this popup hides.
            UIManager.Instance.ChatUI.ShowPrivChat(ECloseChatGoto.Main, mRoleName);
            Hide();
        }

        /// <summary>
        /// 界面屏蔽
        /// </summary>
        /// <param name="go"></param>
        private void OnClickMask(GameObject go)
        {
            SingleInfo singleInfo = ConfigManager.Instance.SingleConfig.GetInfo();
            // The name is put into the configured mask prompt through string.Format.
            string tipsStr = string.Format(singleInfo.addPlayerToMask, mRoleName);

            // The confirm callback is bound on the shared two-button popup before it is shown. The
            // contact and join-guild handlers rebind that same popup to their own callbacks.
            PopupManager.Instance.TwoButtonPopup.BindingComfirm(PopupComfirmAddMask);
            PopupManager.Instance.TwoButtonPopup.ShowTips(tipsStr, string.Empty);
        }

        /// <summary>
        /// 界面添加联系人
        /// </summary>
        /// <param name="go"></param>
        private void OnClickContacts(GameObject go)
        {
            SingleInfo singleInfo = ConfigManager.Instance.SingleConfig.GetInfo();
            string tipsStr = string.Format(singleInfo.addPlayerToContacts, mRoleName);

            // Same flow as masking, but the bound callback adds the player as a contact.
            PopupManager.Instance.TwoButtonPopup.BindingComfirm(PopupComfirmAddContacts);
            PopupManager.Instance.TwoButtonPopup.ShowTips(tipsStr, string.Empty);
        }

        /// <summary>
        /// 弹出框确认添加到屏蔽
        /// </summary>
        /// <param name="go"></param>
        private void PopupComfirmAddMask(GameObject go)
        {
            // The prompt is closed first, then the name is recorded in the contacts popup's mask
            // data, this popup hides and a success tip flies.
            PopupManager.Instance.HidePopup(PopupType.TwoButton);
            PopupManager.Instance.ContactsPopup.AddMaskData(mRoleName);
            Hide();

            SingleInfo singleInfo = ConfigManager.Instance.SingleConfig.GetInfo();
            FlyTips.ShowSingle(singleInfo.addMaskSuccess);
        }

        /// <summary>
        /// 弹出框确认添加到联系人
        /// </summary>
        /// <param name="go"></param>
        private void PopupComfirmAddContacts(GameObject go)
        {
            // Two stores are updated: the contacts popup's local list by name, then the chat proxy
            // by role ID as a decimal string. For example, ID 10086 is sent as "10086".
            PopupManager.Instance.HidePopup(PopupType.TwoButton);
            
            /// 本地存储
            PopupManager.Instance.ContactsPopup.AddContactsData(mRoleName);

            Hide();

            SingleInfo singleInfo = ConfigManager.Instance.SingleConfig.GetInfo();
            FlyTips.ShowSingle(singleInfo.addContactsSuccess);

            /// SDK存储
            ChatProxy.Instance.AddFriend(mRoleID.ToString());
        }

        /// <summary>
        /// 显示角色信息
        /// </summary>
        /// <param name="chatBaseData"></param>
        public void ShowRoleInfo(ChatBaseData chatBaseData)
        {
            // Stored first because the button handlers read these after this method has returned.
            mRoleID   = chatBaseData.ID;
            mRoleName = chatBaseData.Name;

            /// 根据不同类型显示不同的按钮组合
            if(chatBaseData.ID == RoleBaseData.Instance.ID)
            {
                // Viewing one's own profile: the one-button background replaces the four-button
                // one.
                mExistButtonSprite.gameObject.SetActive(false);
                mNotExistButtonSprite.gameObject.SetActive(true);
            }
            else
            {
                mExistButtonSprite.gameObject.SetActive(true);
                mNotExistButtonSprite.gameObject.SetActive(false);
            }

            /// 设置图像
            string headSpriteName = Global.GetHeadSpriteName(chatBaseData.Head);
            // The atlas is chosen from the sprite name and set before spriteName, so the name is
            // looked up in the atlas that holds it.
            mHeadSprite.atlas = AllAtlas.Instance.GetAtlas(headSpriteName);
            mHeadSprite.spriteName = headSpriteName;

            /// 根据军衔等级获取军衔图标
            RankInfo rankInfo = ConfigManager.Instance.RankConfig.GetInfo(chatBaseData.Rank);

            /// 设置角色ID
            mIDLabel.text = string.Format("ID: {0}", chatBaseData.ID);

            /// 设置角色名
            if(chatBaseData.ID == RoleBaseData.Instance.ID )
            {
                // For oneself the name comes from RoleBaseData rather than the chat entry, while
                // level and rank still come from the entry. For example, name Ace, level 12 and
                // rank name Major give "Ace(Lv.12 Major)".
                mNameLabel.text = string.Format("{0}(Lv.{1} {2})", 
                                                RoleBaseData.Instance.RoleName, 
                                                chatBaseData.Level,
                                                rankInfo.Name);
            }
            else
            {
                mNameLabel.text = string.Format("{0}(Lv.{1} {2})",
                                                chatBaseData.Name,
                                                chatBaseData.Level,
                                                rankInfo.Name);
            }
            
            /// 军衔图标
            mRankSprite.spriteName = rankInfo.Icon;

            /// 军力
            SingleInfo singleInfo = ConfigManager.Instance.SingleConfig.GetInfo();
            // Configured prefix followed by the raw power number.
            mPowerLabel.text = singleInfo.powerStr + chatBaseData.Power.ToString();

            /// 节制
            /// 无节制
            if (chatBaseData.ArmyGroupName == string.Empty)
            {
                // Only an exact empty string takes this branch. A null group name goes to the else
                // branch and appends nothing after the prefix.
                mArmyGroupLabel.text = singleInfo.armyGroupStr + singleInfo.nilStr;
            }
            else
            {
                mArmyGroupLabel.text = singleInfo.armyGroupStr + chatBaseData.ArmyGroupName;
            }

            // Shown only after every widget is filled.
            Show();
        }

        /// <summary>
        /// 玩家信息弹出框加入联盟按钮
        /// </summary>
        private void ShowJoinGuild(ChatBaseData chatBaseData)
        {
            /// 初始化为不显示
            mJoinGuildButton.gameObject.SetActive(false);

            /// 查询联盟成员信息
            NetworkClient.Instance.SendMsgGetLegionMems();

            /// 玩家自己不能对自己操作
            if (mRoleID == RoleBaseData.Instance.ID)
            {
                // Own profile: the button stays hidden, but the member request above has already
                // been sent.
                return;
            }
            /// 别人的节制不为空时，不能对其操作
            if (chatBaseData.ArmyGroupName != string.Empty || string.IsNullOrEmpty(RoleBaseData.Instance.ArmyName))
            {
                // This also returns when the viewer's own ArmyName is null or empty. The button
                // therefore needs a target with no group and a viewer with one.
                return;
            }

            /// 玩家自己的信息
            GuildMemberData memberMyselfData = RoleGuildData.Instance.GetMemberData(RoleBaseData.Instance.ID);
            // Reads the viewer's entry from RoleGuildData as currently held; with no entry the
            // button stays hidden.
            if (memberMyselfData == null)
            {
                return;
            }
            // Position 0 counts as holding no post, so the button stays hidden.
            if (memberMyselfData.Position.Equals(0))
            {
                return;
            }

            /// 条件满足是玩家自己属于某个军团，并且在军团中有职位，则显示按钮
            mJoinGuildButton.gameObject.SetActive(true);
        }

        /// <summary>
        /// Shows the join prompt and binds OnClickCallBack as its confirm. It then deactivates this
        /// popup's GameObject directly instead of calling Hide.
        /// </summary>
        private void OnClickJoinGuild(GameObject go)
        {
            SingleInfo singleInfo = ConfigManager.Instance.SingleConfig.GetInfo();
            PopupManager.Instance.TwoButtonPopup.ShowTips(singleInfo.JoinGuildTipsStr, string.Empty);
            PopupManager.Instance.TwoButtonPopup.BindingComfirm(OnClickCallBack);
            this.gameObject.SetActive(false);
        }

        /// <summary>
        /// Confirming the join prompt only closes the two-button popup.
        /// </summary>
        private void OnClickCallBack(GameObject go)
        {
            PopupManager.Instance.HidePopup(PopupType.TwoButton);
        }
    }
}
