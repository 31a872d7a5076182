/*
 * Chat window that keeps three message tables (world, army group, private), checks and sends the
 * player's input, and routes incoming messages into those tables. Outgoing text goes through
 * OnClickSend. It strips line breaks and rejects empty or masked text. It then sends to whichever
 * content panel is active, with level, cooldown, guild and self-recipient checks; input whose
 * first token is "bit" is instead dispatched by reflection to a GM handler in the final region.
 * Incoming messages arrive through the public Add*Chat methods, which drop masked senders, create
 * an item under the matching table, cap each list at a configured maximum, and copy army group and
 * private messages into the world table. The current tab is read back from which content sprite is
 * active, and SetTabSelectedState is where those sprites are switched. Init must run before Show,
 * because it captures the tab positions, turns on auto-scroll and fills the GM command table.
 */
namespace UILogic
{
    using com.selvatix.packet;
    using ICSharpCode.SharpZipLib;
    using Config;
    using Common;
    using Data;
    using Network;
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using UnityEngine;

    public class UIChat : UIBase
    {
        public UIButton mCloseButton;
        public UIButton mMaskButton;
        public UIButton mSwitchTabButton;
        public UIButton mSendButton;
        public UIButton mToButton;
        public UIInput mToNameInput;
        public UILabel mToNameLabel;
        public UIInput mMsgInput;
        public UILabel mMsgLabel;
        public UIToggleEx mWorldToggle;
        public UIToggleEx mArmyGroupToggle;
        public UIToggleEx mPrivateToggle;
        public UISprite mWorldContentSprite;
        public UISprite mArmyGroupContentSprite;
        public UISprite mPrivateContentSprite;
        public UITable mWorldTable;
        public UITable mArmyGroupTable;
        public UITable mPrivateTable;
        public UIScrollView mWorldScrollView;
        public UIScrollView mArmyGroupScrollView;
        public UIScrollView mPrivateScrollView;

        /// <summary>
        /// Counter of messages received. Its setter only stores values while this window's
        /// GameObject is inactive, so increments made while the chat is open are discarded.
        /// </summary>
        private int mUnReadMsgCount = 0;

        /// <summary>
        /// Items shown in each table, oldest first. RemoveOverflowChat destroys from the front. The
        /// world list also receives copies of army group, private, report and system messages, so
        /// they all count toward its cap.
        /// </summary>
        private List<UIChatItem> mWorldList = new List<UIChatItem>();
        private List<UIChatItem> mArmyGroupList = new List<UIChatItem>();
        private List<UIChatItem> mPrivateList = new List<UIChatItem>();

        /// <summary>
        /// Screen that OnClickClose returns to. ShowTab resets it to Main, and ShowPrivChat sets it
        /// from its caller.
        /// </summary>
        private ECloseChatGoto mGotoUI = ECloseChatGoto.Main;
        /// <summary>
        /// Tab positions captured in Init. SetArmyGroupChatIsOpen uses them to move the private tab
        /// into the army group slot when that tab is hidden.
        /// </summary>
        private Vector3 mArmyGroupTabPos = Vector3.zero;
        private Vector3 mPrivateTabPos = Vector3.zero;

        /// <summary>
        /// World chat cooldown in timer units. A nonzero value blocks world sends until
        /// CallBackTime clears it. If the configured interval is 0, the value stays 0 and the next
        /// send is not blocked.
        /// </summary>
        private uint mSendTime = 0;

        /// <summary>
        /// GM command table, from the short key typed after "bit" to the handler method name and
        /// help text. Filled once by InitGMs.
        /// </summary>
        private Dictionary<string, GMCommandInfo> mGMSets = new Dictionary<string, GMCommandInfo>();

        public int UnReadMsgCount
        {
            get
            {
                return this.mUnReadMsgCount;
            }
            // A write made while the window is visible is ignored, so the ++ in the Add*Chat
            // methods only counts messages that arrive while the chat is closed.
            set
            {
                if (!BitUnity.GetActiveSelf(base.gameObject))
                {
                    this.mUnReadMsgCount = value;
                }
            }
        }

        public override void CheckWidgets()
        {

        }

        public override void Init()
        {
            // These must be read before SetArmyGroupChatIsOpen moves any tab, otherwise the stored
            // positions would already be shifted.
            this.mArmyGroupTabPos = this.mArmyGroupToggle.transform.localPosition;
            this.mPrivateTabPos = this.mPrivateToggle.transform.localPosition;
            // The array defaults to all false, which would block ScrollChatToBottom on every tab.
            // Init turns auto-scroll on for all three.
            for (int i = 0; i < this.mCanAutoScrollChatArray.Length; i++)
            {
                this.mCanAutoScrollChatArray[i] = true;
            }

            // Dictionary.Add throws on a duplicate key, so InitGMs must run only once per
            // instance.
            InitGMs();
        }

        /// <summary>
        /// One drag-start handler and one stop handler serve all three scroll views. The handlers
        /// find the affected tab from whichever content sprite is active.
        /// </summary>
        public override void BindingEvent()
        {
            UIEventListenerEx.Get(this.mCloseButton.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickClose);
            UIEventListenerEx.Get(this.mMaskButton.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickMask);
            UIEventListenerEx.Get(this.mSwitchTabButton.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickSwitchTab);
            UIEventListenerEx.Get(this.mWorldToggle.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickWorldTab);
            UIEventListenerEx.Get(this.mArmyGroupToggle.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickArmyGroupTab);
            UIEventListenerEx.Get(this.mPrivateToggle.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickPrivateTab);
            UIEventListenerEx.Get(this.mSendButton.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickSend);
            UIEventListenerEx.Get(this.mToButton.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickTo);
            this.mWorldScrollView.onDragStarted = new UIScrollView.OnDragNotification(this.OnDragStartedChat);
            this.mArmyGroupScrollView.onDragStarted = new UIScrollView.OnDragNotification(this.OnDragStartedChat);
            this.mPrivateScrollView.onDragStarted = new UIScrollView.OnDragNotification(this.OnDragStartedChat);
            // When a drag ends, onStoppedMoving turns auto-scroll back on for the current tab. New
            // messages then pull the view to the bottom again.
            this.mWorldScrollView.onStoppedMoving = new UIScrollView.OnDragNotification(this.OnStoppedMovingChat);
            this.mArmyGroupScrollView.onStoppedMoving = new UIScrollView.OnDragNotification(this.OnStoppedMovingChat);
            this.mPrivateScrollView.onStoppedMoving = new UIScrollView.OnDragNotification(this.OnStoppedMovingChat);
        }

        public override void Reset()
        {

        }

        public override void RegisterEvent()
        {

        }

        public override void Show()
        {
            base.Show();
            // Shows or hides the army group tab before the message is cleared, so the tab layout
            // matches the current building state each time the window opens.
            this.SetArmyGroupChatIsOpen();
            this.ResetChatContent();
        }

        /// <summary>
        /// Runs after the show transition finishes. It scrolls the current tab to the bottom,
        /// provided auto-scroll is still on for that tab.
        /// </summary>
        protected override void CompleteShowCallback()
        {
            this.ScrollChatToBottom(0);
        }

        /// <summary>
        /// Clears the private recipient and the message, then navigates to the screen stored in
        /// mGotoUI. Any value other than Main or Guild leaves navigation to other code.
        /// </summary>
        private void OnClickClose(UnityEngine.GameObject go)
        {
            this.SetPrivateName(string.Empty);
            this.ResetChatContent();
            ECloseChatGoto gotoUI = this.mGotoUI;
            if (gotoUI == ECloseChatGoto.Main)
            {
                UIManager.Instance.ShowUI(UIType.Main);
            }
            else if (gotoUI == ECloseChatGoto.Guild)
            {
                UIManager.Instance.ShowUI(UIType.Guild);
                // The Guild return path also reopens the member settings popup on top of the guild
                // screen.
                PopupManager.Instance.ShowPopup(PopupType.MemberSet);
            }
        }

        private void OnClickMask(UnityEngine.GameObject go)
        {
            PopupManager.Instance.ContactsPopup.ShowTab(EContactsTab.Mask, EFillNameType.WriteMail);
        }

        /// <summary>
        /// Cycles World → ArmyGroup → Priv → World. If the army group building is not open,
        /// SelectTab sends the ArmyGroup step on to Priv.
        /// </summary>
        private void OnClickSwitchTab(UnityEngine.GameObject go)
        {
            if (BitUnity.GetActiveSelf(this.mWorldContentSprite.gameObject))
            {
                this.SelectTab(EChatTab.ArmyGroup);
            }
            else if (BitUnity.GetActiveSelf(this.mArmyGroupContentSprite.gameObject))
            {
                this.SelectTab(EChatTab.Priv);
            }
            else if (BitUnity.GetActiveSelf(this.mPrivateContentSprite.gameObject))
            {
                this.SelectTab(EChatTab.World);
            }
        }

        private void OnClickWorldTab(UnityEngine.GameObject go)
        {
            this.SelectTab(EChatTab.World);
            this.ScrollChatToBottom(0);
        }

        private void OnClickArmyGroupTab(UnityEngine.GameObject go)
        {
            this.SelectTab(EChatTab.ArmyGroup);
            this.ScrollChatToBottom(0);
        }

        private void OnClickPrivateTab(UnityEngine.GameObject go)
        {
            this.SelectTab(EChatTab.Priv);
            this.ScrollChatToBottom(0);
        }

        /// <summary>
        /// Sends the typed message through the channel of the visible tab. Each check that fails
        /// shows a tip and returns, leaving the text in place so the player can edit it.
        /// </summary>
        private void OnClickSend(GameObject go)
        { 
            // The cleaned text is written back to both the label and the input. Every later check
            // and send reads mMsgLabel.text, so they all see the text without line breaks.
            string newStr = Global.RemoveEnterLine(this.mMsgLabel.text);
            this.mMsgLabel.text = newStr;
            this.mMsgInput.value = newStr;
            // IsNotEmpty also requires a recipient name when the private tab is active. That check
            // applies to GM commands too.
            if (!this.IsNotEmpty())
            {
                return;
            }
            // A GM command ("bit <key> <args>") runs through the command table instead of being
            // sent as chat.
            string[] args = newStr.Split(' ');
            if (args[0] == "bit")
            {
                if (this.GMOper(args))
                {
                    this.ResetChatContent();
                }
                return;
            }
            // Masked-word filtering runs only after the GM branch has returned, so GM input is
            // never checked against the mask list.
            if (!this.IsLegal())
            {
                return;
            }
            Config.SingleInfo single = ConfigManager.Instance.SingleConfig.GetInfo();
            // Branches on the active content sprite. Army group and private are handled in the
            // nested block, and world falls through to the level and cooldown checks below.
            if (!(BitUnity.GetActiveSelf(this.mWorldContentSprite.gameObject)))
            {
                if (BitUnity.GetActiveSelf(this.mArmyGroupContentSprite.gameObject))
                {
                    // Outside a guild this opens the join-guild popup and nothing is sent.
                    if (!(this.SatisfyArmyGroupCondition()))
                    {
                        return;
                    }
                    NetworkClient.Instance.SendMsgArmyCommonChat(this.mMsgLabel.text);
                    this.ResetChatContent();
                }
                else
                {
                    if (!BitUnity.GetActiveSelf(this.mPrivateContentSprite.gameObject))
                    {
                        return;
                    }
                    // Compares the recipient label with the player's own role name. Sending to
                    // yourself shows CantSaidToSelf and sends nothing.
                    if (this.mToNameLabel.text == RoleBaseData.Instance.RoleName)
                    {
                        FlyTips.ShowSingle(single.CantSaidToSelf);
                        return;
                    }
                    // The recipient is sent by name. The local copy added next is built from the
                    // label text, so it must be added before ResetChatContent clears the label,
                    // which AddSelfPrivateChat does last.
                    NetworkClient.Instance.SendMsgPrivateChatByName(this.mToNameLabel.text, this.mMsgLabel.text);
                    this.AddSelfPrivateChat();
                }
                return;
            }
            // World chat is limited by role level and by a cooldown, both from
            // ClientFormulaConfig.
            Config.ClientFormulaInfo info = ConfigManager.Instance.ClientFormulaConfig.GetInfo();
            if (RoleBaseData.Instance.Level < info.ChatReqRoleLvl)
            {
                FlyTips.ShowSingle(single.WorldChatLvLimit);
                return;
            }
            // A nonzero mSendTime means the last world message is still within the
            // SendChatReqTimeInterval window.
            if (this.mSendTime != 0)
            {
                FlyTips.ShowSingle(single.WorldChatTimeLimit);
                return;
            }
            NetworkClient.Instance.SendMsgWorldCommonChat(this.mMsgLabel.text);
            // The cooldown starts only after a successful send. The timer callback sets mSendTime
            // back to 0, which allows the next world send.
            this.mSendTime = info.SendChatReqTimeInterval;
            TimerManager.Instance.CreateTimer(CallBackTime, this.mSendTime);
            this.ResetChatContent();
        }

        /// <summary>
        /// Timer callback for the world chat cooldown. The elapsed seconds are ignored and the
        /// cooldown is simply cleared.
        /// </summary>
        private void CallBackTime(int deltaSeconds)
        {
            this.mSendTime = 0;
        }

        private void OnClickTo(UnityEngine.GameObject go)
        {
            PopupManager.Instance.ContactsPopup.ShowTab(EContactsTab.Contacts, EFillNameType.Priv);
        }

        /// <summary>
        /// Auto-scroll flags per tab: index 0 world, 1 army group, 2 private. ScrollChatToBottom
        /// does nothing for a tab whose flag is false.
        /// </summary>
        private bool[] mCanAutoScrollChatArray = new bool[3];

        /// <summary>
        /// The player started dragging a list. Auto-scroll is turned off for that tab so incoming
        /// messages do not pull the view away while reading.
        /// </summary>
        private void OnDragStartedChat()
        {
            if (BitUnity.GetActiveSelf(this.mWorldContentSprite.gameObject))
            {
                this.mCanAutoScrollChatArray[0] = false;
            }
            else if (BitUnity.GetActiveSelf(this.mArmyGroupContentSprite.gameObject))
            {
                this.mCanAutoScrollChatArray[1] = false;
            }
            else if (BitUnity.GetActiveSelf(this.mPrivateContentSprite.gameObject))
            {
                this.mCanAutoScrollChatArray[2] = false;
            }
        }

        /// <summary>
        /// Turns auto-scroll back on for the visible tab once its scroll view stops moving.
        /// </summary>
        private void OnStoppedMovingChat()
        {
            if (BitUnity.GetActiveSelf(this.mWorldContentSprite.gameObject))
            {
                this.mCanAutoScrollChatArray[0] = true;
            }
            else if (BitUnity.GetActiveSelf(this.mArmyGroupContentSprite.gameObject))
            {
                this.mCanAutoScrollChatArray[1] = true;
            }
            else if (BitUnity.GetActiveSelf(this.mPrivateContentSprite.gameObject))
            {
                this.mCanAutoScrollChatArray[2] = true;
            }
        }

        /// <summary>
        /// Public entry point for opening chat at a given tab. It always sets the close target back
        /// to the main screen.
        /// </summary>
        public void ShowTab(EChatTab tab)
        {
            this.mGotoUI = ECloseChatGoto.Main;
            UIManager.Instance.ShowUI(UIType.Chat);
            this.SelectTab(tab);
        }

        /// <summary>
        /// Opens chat on the private tab with the recipient filled in. The caller's ui value
        /// decides where closing the window returns to.
        /// </summary>
        public void ShowPrivChat(ECloseChatGoto ui, string toName)
        {
            this.mGotoUI = ui;
            UIManager.Instance.ShowUI(UIType.Chat);
            this.SetPrivateName(toName);
            this.SelectTab(EChatTab.Priv);
        }

        /// <summary>
        /// Updates the toggles, content sprites and switch button icon for the chosen tab, then
        /// tries to scroll it to the bottom.
        /// </summary>
        private void SelectTab(EChatTab tab)
        {
            switch (tab)
            {
                case EChatTab.World:
                    this.SetTabSelectedState(true, false, false);
                    this.SetSwitchTabIcon(EChatTab.World);
                    this.ScrollChatToBottom(0);
                    break;
                case EChatTab.ArmyGroup:
                    // If the army group building is not open, the army group tab cannot be shown
                    // and the call recurses into the private tab instead.
                    if (Global.BuildingAlreadyOpen(EBuildingIndex.ArmyGroup))
                    {
                        // The return value is not used. Outside a guild the join-guild popup is
                        // shown, but the army group tab is still selected.
                        this.SatisfyArmyGroupCondition();
                        this.SetTabSelectedState(false, true, false);
                        this.SetSwitchTabIcon(EChatTab.ArmyGroup);
                        this.ScrollChatToBottom(0);
                    }
                    else
                    {
                        this.SelectTab(EChatTab.Priv);
                    }
                    break;
                case EChatTab.Priv:
                    this.SetTabSelectedState(false, false, true);
                    this.SetSwitchTabIcon(EChatTab.Priv);
                    this.ScrollChatToBottom(0);
                    break;
            }
        }

        /// <summary>
        /// Exactly one argument is true at each call here. The content sprite set active is what
        /// the rest of the class reads as the current tab.
        /// </summary>
        private void SetTabSelectedState(bool world, bool armyGroup, bool priv)
        {
            this.mWorldToggle.value = world;
            this.mArmyGroupToggle.value = armyGroup;
            this.mPrivateToggle.value = priv;

            this.mWorldContentSprite.gameObject.SetActive(world);
            this.mArmyGroupContentSprite.gameObject.SetActive(armyGroup);
            this.mPrivateContentSprite.gameObject.SetActive(priv);
        }

        /// <summary>
        /// Called on every Show, so the tab bar follows the army group building state. It uses the
        /// positions captured in Init.
        /// </summary>
        private void SetArmyGroupChatIsOpen()
        {
            if (Global.BuildingAlreadyOpen(EBuildingIndex.ArmyGroup))
            {
                this.mArmyGroupToggle.gameObject.SetActive(true);
                this.mArmyGroupToggle.transform.localPosition = this.mArmyGroupTabPos;
                this.mPrivateToggle.transform.localPosition = this.mPrivateTabPos;
            }
            else
            {
                this.mArmyGroupToggle.gameObject.SetActive(false);
                // The army group tab is hidden and the private tab takes its position, which
                // closes the gap in the tab bar.
                this.mPrivateToggle.transform.localPosition = this.mArmyGroupTabPos;
            }
        }

        /// <summary>
        /// Returns false and opens the join-guild popup when the role has not joined a guild.
        /// </summary>
        private bool SatisfyArmyGroupCondition()
        {
            if (!RoleBaseData.Instance.AlreadyJoinGuild)
            {
                PopupManager.Instance.ShowPopup(PopupType.JoinGuild);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Checks, in order, that the private tab has a recipient, that the message is not empty,
        /// and that it contains a non-space character. Each failure shows a config tip.
        /// </summary>
        private bool IsNotEmpty()
        {
            Config.SingleInfo info = ConfigManager.Instance.SingleConfig.GetInfo();
            // The recipient check only applies when the private tab is visible. World and army
            // group sends ignore the name label.
            if ((BitUnity.GetActiveSelf(this.mPrivateContentSprite.gameObject) && (this.mToNameLabel.text == string.Empty)))
            {
                FlyTips.ShowSingle(info.inputNameIsEmpty);
                return false;
            }
            string str = this.mMsgLabel.text;
            if (str == string.Empty)
            {
                FlyTips.ShowSingle(info.cantSendEmpty);
                return false;
            }
            // Only the space character counts as blank. For example, "   " fails, while " a"
            // passes at its second character.
            foreach (char ch in str)
            {
                if (ch != ' ')
                {
                    return true;
                }
            }
            FlyTips.ShowSingle(info.cantSendEmpty);
            return false;
        }

        /// <summary>
        /// Rejects the message if it contains any configured mask string as a substring. Matching
        /// stops at the first hit and shows the chatContainMask tips.
        /// </summary>
        private bool IsLegal()
        {
            List<Config.MaskStrInfo> infoList = ConfigManager.Instance.MaskStrConfig.GetInfoList();
            string str = this.mMsgLabel.text;
            foreach (Config.MaskStrInfo info2 in infoList)
            {
                if (str.Contains(info2.str))
                {
                    Config.SingleInfo info3 = ConfigManager.Instance.SingleConfig.GetInfo();
                    PopupManager.Instance.ComfirmPopup.ShowTips(info3.chatContainMask);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Clears both the visible label and the input's value, so the next read of either sees
        /// empty text.
        /// </summary>
        private void ResetChatContent()
        {
            this.mMsgLabel.text = string.Empty;
            this.mMsgInput.value = string.Empty;
        }

        /// <summary>
        /// Shows the icon of the current tab on the single switch button.
        /// </summary>
        private void SetSwitchTabIcon(EChatTab tab)
        {
            Config.IconInfo info = ConfigManager.Instance.IconConfig.GetInfo();
            switch (tab)
            {
                case EChatTab.World:
                    this.mSwitchTabButton.normalSprite = info.WorldBtn;
                    break;
                case EChatTab.ArmyGroup:
                    this.mSwitchTabButton.normalSprite = info.ArmyGroupBtn;
                    break;
                case EChatTab.Priv:
                    this.mSwitchTabButton.normalSprite = info.PrivateBtn;
                    break;
            }
        }

        /// <summary>
        /// Creates one chat item under the table from either the VIP or the normal single-chat
        /// prefab. It adds the item to the list, trims the list and asks the table to re-layout.
        /// </summary>
        private UIChatItem AddSingleChatItem(bool isVIPItem, UITable table, List<UIChatItem> list)
        {
            var uiprefab = ConfigManager.Instance.UIItemPrefabConfig.GetInfo();
            string path = string.Empty;

            if (isVIPItem)
            {
                path = uiprefab.SingleChatVIPItem;
            }
            else
            {
                path = uiprefab.SingleChatItem;
            }

            // NGUITools.AddChild parents the new instance under the table GameObject, which is
            // what the UITable lays out.
            GameObject go = NGUITools.AddChild(table.gameObject, ResourcesManager.LoadPrefab(path));
            UIChatItem item = go.GetComponent<UIChatItem>();
            // Runs the item's setup steps in the same order UIBase screens use: CheckWidgets,
            // Init, BindingEvent, Reset. The caller fills content only after Reset.
            item.CheckWidgets();
            item.Init();
            item.BindingEvent();
            item.Reset();
            list.Add(item);
            // Trimming happens after the add, so a list briefly holds maxCount + 1 items before
            // the oldest one is destroyed.
            this.RemoveOverflowChat(list);
            // Sets the table to reposition its children, which stacks the new item under the
            // others.
            table.repositionNow = true;
            return item;
        }

        /// <summary>
        /// Same setup as AddSingleChatItem, but uses the single ChatItem prefab with no VIP
        /// variant. Only AddSysChat uses it.
        /// </summary>
        private UIChatItem AddChatItem(UITable table, List<UIChatItem> list)
        {
            var uiprefab = ConfigManager.Instance.UIItemPrefabConfig.GetInfo();
            var go = NGUITools.AddChild(table.gameObject, ResourcesManager.LoadPrefab(uiprefab.ChatItem));
            var item = go.GetComponent<UIChatItem>();
            item.CheckWidgets();
            item.Init();
            item.BindingEvent();
            item.Reset();
            list.Add(item);
            this.RemoveOverflowChat(list);
            table.repositionNow = true;
            return item;
        }

        /// <summary>
        /// Removes at most one item per call. Since items are added one at a time, this keeps each
        /// list at MaxChatCount: with a cap of 50, the 51st add destroys list[0] and leaves 50.
        /// </summary>
        private void RemoveOverflowChat(List<UIChatItem> list)
        {
            uint maxCount = ConfigManager.Instance.BaseFormulaConfig.GetInfo().MaxChatCount;
            // The GameObject is destroyed and the entry removed from the list together, so the
            // list never points at a destroyed item.
            if ((list.Count > maxCount) && (list.Count > 0))
            {
                UIChatItem item = list[0];
                UnityEngine.Object.Destroy(item.gameObject);
                list.Remove(item);
            }
        }

        /// <summary>
        /// Schedules the scroll check 0.2 seconds later, rather than measuring heights in the same
        /// call that added the item.
        /// </summary>
        private void DelayScrollChatToBottom()
        {
            TimerManager.Instance.CreateTimer(ScrollChatToBottom, 0.2f);
        }

        /// <summary>
        /// Works on the visible tab only, and only when its auto-scroll flag is on. The
        /// deltaSeconds parameter lets this method also serve as a timer callback.
        /// </summary>
        private void ScrollChatToBottom(int deltaSeconds)
        {
            UIScrollView scrollView = null;
            List<UIChatItem> list = null;
            float space = 0f;
            if (BitUnity.GetActiveSelf(this.mWorldContentSprite.gameObject))
            {
                if (!mCanAutoScrollChatArray[0])
                {
                    return;
                }
                scrollView = this.mWorldScrollView;
                list = this.mWorldList;
                space = this.mWorldTable.padding.y;
            }
            else if (BitUnity.GetActiveSelf(this.mArmyGroupContentSprite.gameObject))
            {
                if (!this.mCanAutoScrollChatArray[1])
                {
                    return;
                }
                scrollView = this.mArmyGroupScrollView;
                list = this.mArmyGroupList;
                space = this.mArmyGroupTable.padding.y;
            }
            else
            {
                if (!this.mCanAutoScrollChatArray[2])
                {
                    return;
                }
                scrollView = this.mPrivateScrollView;
                list = this.mPrivateList;
                space = this.mPrivateTable.padding.y;
            }
            // Estimated content height is the sum of each item's sprite height plus the table's
            // vertical padding. For example, 3 items of 60 with padding 5 give 195.
            float num2 = 0f;
            foreach (UIChatItem item in list)
            {
                num2 += item.mItemSprite.height + space;
            }
            // The scrollbar is pinned to the bottom only when the content is taller than the
            // panel. With 195 against a panel of 180 it moves; against 200 it stays as is.
            if ((scrollView != null) && ((scrollView.panel != null) && (num2 > scrollView.panel.height)))
            {
                scrollView.verticalScrollBar.value = 1f;
            }
        }

        /// <summary>
        /// Adds an incoming world message, unless the sender's name is in the mask list, and shows
        /// it as the latest message on the main UI.
        /// </summary>
        public void AddWorldChat(Data.ChatData data)
        {
            if (PopupManager.Instance.ContactsPopup.ExistsMaskName(data.Base.Name))
            {
                return;
            }
            this.UnReadMsgCount++;
            // A nonzero VIP level selects the VIP item prefab.
            UIChatItem newItem = AddSingleChatItem(data.Base.VIP != 0, this.mWorldTable, this.mWorldList);
            newItem.FillChatInfo(EChatType.World, data);
            UIManager.Instance.MainUI.SetChatMsg(EChatType.World, data.Base.Name, data.Content);
            this.DelayScrollChatToBottom();
        }

        /// <summary>
        /// Army group messages are added twice: to the army group table with the extra pos value,
        /// and as a copy in the world table without it.
        /// </summary>
        public void AddArmyGroupChat(Data.ChatData data, int pos)
        {
            if (PopupManager.Instance.ContactsPopup.ExistsMaskName(data.Base.Name))
            {
                return;
            }
            this.UnReadMsgCount++;
            UIChatItem newItem = AddSingleChatItem(data.Base.VIP != 0, this.mArmyGroupTable, this.mArmyGroupList);
            newItem.FillChatInfo(EChatType.ArmyGroup, data, pos);
            UIManager.Instance.MainUI.SetChatMsg(EChatType.ArmyGroup, data.Base.Name, data.Content);

            // The world copy counts toward the world list cap and can push out older world
            // messages.
            UIChatItem newItem1 = AddSingleChatItem(data.Base.VIP != 0, this.mWorldTable, this.mWorldList);
            newItem1.FillChatInfo(EChatType.ArmyGroup, data);
            this.DelayScrollChatToBottom();
        }

        /// <summary>
        /// Used both for received private messages and for the local copy made by
        /// AddSelfPrivateChat. In both cases the message is also copied into the world table.
        /// </summary>
        public void AddPrivateChat(Data.ChatData data)
        {
            if (PopupManager.Instance.ContactsPopup.ExistsMaskName(data.Base.Name))
            {
                return;
            }
            this.UnReadMsgCount++;
            UIChatItem newItem = AddSingleChatItem(data.Base.VIP != 0, this.mPrivateTable, this.mPrivateList);
            newItem.FillChatInfo(EChatType.Priv, data);
            // A message whose ID is the player's own, as set by AddSelfPrivateChat, does not
            // update the main UI preview.
            if (data.Base.ID != RoleBaseData.Instance.ID)
            {
                UIManager.Instance.MainUI.SetChatMsg(EChatType.Priv, data.Base.Name, data.Content);
            }

            UIChatItem newItem1 = AddSingleChatItem(data.Base.VIP != 0, this.mWorldTable, this.mWorldList);
            newItem1.FillChatInfo(EChatType.Priv, data);
            this.DelayScrollChatToBottom();
        }

        /// <summary>
        /// System messages skip the mask check and use the plain item prefab. The preview is shown
        /// with an empty sender name. No scroll is scheduled.
        /// </summary>
        public void AddSysChat(Data.ChatData data)
        {
            this.UnReadMsgCount++;
            UIChatItem newItem = AddChatItem(this.mWorldTable, this.mWorldList);
            newItem.FillChatInfo(EChatType.Sys, data);
            UIManager.Instance.MainUI.SetChatMsg(EChatType.Sys, string.Empty, data.Content);
        }

        /// <summary>
        /// The report, practice and army war variants below fill items with extra payloads. Unlike
        /// the plain chat adds, they do not schedule a scroll.
        /// </summary>
        public void AddWorldReportChat(Data.ChatData data, Data.PBReport report)
        {
            if (PopupManager.Instance.ContactsPopup.ExistsMaskName(data.Base.Name))
            {
                return;
            }
            this.UnReadMsgCount++;
            UIChatItem newItem = AddSingleChatItem(data.Base.VIP != 0, this.mWorldTable, this.mWorldList);
            newItem.FillReportInfo(EChatType.WorldReport, data, report);
            UIManager.Instance.MainUI.SetChatMsg(EChatType.WorldReport, data.Base.Name, data.Content);
        }

        public void AddWorldPracticeChat(Data.ChatData data, Data.PracticePlaybackData practiceData)
        {
            if (PopupManager.Instance.ContactsPopup.ExistsMaskName(data.Base.Name))
            {
                return;
            }
            this.UnReadMsgCount++;
            UIChatItem newItem = AddSingleChatItem(data.Base.VIP != 0, this.mWorldTable, this.mWorldList);
            newItem.FillPracticeInfo(EChatType.WorldReport, data, practiceData);
            UIManager.Instance.MainUI.SetChatMsg(EChatType.WorldReport, data.Base.Name, data.Content);
        }

        public void AddWorldArmyWarChat(Data.ChatData data, packet.SCBattleReport scBReport)
        {
            if (PopupManager.Instance.ContactsPopup.ExistsMaskName(data.Base.Name))
            {
                return;
            }
            this.UnReadMsgCount++;
            UIChatItem newItem = AddSingleChatItem(data.Base.VIP != 0, this.mWorldTable, this.mWorldList);
            newItem.FillArmyWarInfo(EChatType.WorldArmyWar, data, scBReport);
            UIManager.Instance.MainUI.SetChatMsg(EChatType.WorldArmyWar, data.Base.Name, data.Content);
        }

        /// <summary>
        /// Like AddArmyGroupChat, this fills the army group item with pos and adds a world copy
        /// without it. The world copy is filled as type ArmyGroup rather than ArmyGroupReport.
        /// </summary>
        public void AddArmyGroupReportChat(Data.ChatData data, Data.PBReport report, int pos)
        {
            if (PopupManager.Instance.ContactsPopup.ExistsMaskName(data.Base.Name))
            {
                return;
            }
            this.UnReadMsgCount++;
            UIChatItem newItem = AddSingleChatItem(data.Base.VIP != 0, this.mArmyGroupTable, this.mArmyGroupList);
            newItem.FillReportInfo(EChatType.ArmyGroupReport, data, report, pos);
            UIManager.Instance.MainUI.SetChatMsg(EChatType.ArmyGroupReport, data.Base.Name, data.Content);

            UIChatItem newItem1 = AddSingleChatItem(data.Base.VIP != 0, this.mWorldTable, this.mWorldList);
            newItem1.FillReportInfo(EChatType.ArmyGroup, data, report);
        }

        public void AddArmyGroupPracticeChat(Data.ChatData data, Data.PracticePlaybackData practiceData, int pos)
        {
            if (PopupManager.Instance.ContactsPopup.ExistsMaskName(data.Base.Name))
            {
                return;
            }
            this.UnReadMsgCount++;
            UIChatItem newItem = AddSingleChatItem(data.Base.VIP != 0, this.mArmyGroupTable, this.mArmyGroupList);
            newItem.FillPracticeInfo(EChatType.ArmyGroupReport, data, practiceData);
            UIManager.Instance.MainUI.SetChatMsg(EChatType.ArmyGroupReport, data.Base.Name, data.Content);
            UIChatItem newItem1 = AddSingleChatItem(data.Base.VIP != 0, this.mWorldTable, this.mWorldList);
            newItem1.FillPracticeInfo(EChatType.ArmyGroup, data, practiceData);
        }

        public void AddArmyGroupArmyWarChat(Data.ChatData data, packet.SCBattleReport scBReport, int pos)
        {
            if (PopupManager.Instance.ContactsPopup.ExistsMaskName(data.Base.Name))
            {
                return;
            }
            this.UnReadMsgCount++;
            UIChatItem newItem = AddSingleChatItem(data.Base.VIP != 0, this.mArmyGroupTable, this.mArmyGroupList);
            newItem.FillArmyWarInfo(EChatType.ArmyGroupArmyWar, data, scBReport, pos);
            UIManager.Instance.MainUI.SetChatMsg(EChatType.ArmyGroupArmyWar, data.Base.Name, data.Content);

            UIChatItem newItem1 = AddSingleChatItem(data.Base.VIP != 0, this.mWorldTable, this.mWorldList);
            newItem1.FillArmyWarInfo(EChatType.ArmyGroupArmyWar, data, scBReport);
        }

        /// <summary>
        /// Sets both the input value and the label. OnClickSend and IsNotEmpty read the recipient
        /// from the label.
        /// </summary>
        public void SetPrivateName(string name)
        {
            this.mToNameInput.value = name;
            this.mToNameLabel.text = name;
        }

        /// <summary>
        /// Puts text into the message field and focuses the input so the player can continue
        /// typing.
        /// </summary>
        public void SetInputMessage(string message)
        {
            this.mMsgLabel.text = message;
            this.mMsgInput.value = message;
            this.mMsgInput.isSelected = true;
        }

        /// <summary>
        /// Builds a local ChatData for a private message the player just sent, using the player's
        /// own role data, and adds it to the private and world tables.
        /// </summary>
        private void AddSelfPrivateChat()
        {
            Data.ChatData data = new Data.ChatData();
            data.Content = this.mMsgLabel.text;
            // The name field holds the recipient, not the sender. AddPrivateChat checks this name
            // against the mask list, so a masked recipient gets no local copy.
            data.Base.Name = this.mToNameLabel.text;
            data.Base.ID = RoleBaseData.Instance.ID;
            data.Base.Level = RoleBaseData.Instance.Level;
            data.Base.Rank = RoleBaseData.Instance.MilitaryRank;
            data.Base.VIP = RoleBaseData.Instance.VIP;
            data.Base.Power = RoleBaseData.Instance.FightingCapacity;
            data.Base.ArmyGroupName = RoleBaseData.Instance.ArmyName;
            // Local wall-clock time in 24-hour hours:minutes form.
            data.Base.Time = DateTime.Now.ToString("HH:mm");
            data.Base.Head = RoleBaseData.Instance.Head;
            // AddPrivateChat reads the content, so the input is cleared only after it has been
            // added.
            this.AddPrivateChat(data);
            this.ResetChatContent();
        }

        #region GM

        /// <summary>
        /// Maps each short key to the exact name of a public handler method below. GMOper looks
        /// methods up by that string, so renaming a handler without updating its entry breaks the
        /// command.
        /// </summary>
        private void InitGMs()
        { 
            mGMSets.Add("ls", new GMCommandInfo("GMLvlSet", "设置等级: bit ls lvl"));
            mGMSets.Add("pls", new GMCommandInfo("GMPrestigeLvlSet", "设置声望等级: bit pls lvl"));
            mGMSets.Add("eh", new GMCommandInfo("GMEnergyChange", "修改能量: bit eh ±energy"));
            mGMSets.Add("rc", new GMCommandInfo("GMResChange", "修改资源: bit rc ±iron ±lead ±oil ±ti ±crys"));
            mGMSets.Add("tc", new GMCommandInfo("GMTroopChange", "修改部队: bit tc id ±count"));
            mGMSets.Add("es", new GMCommandInfo("GMDayExploitSet", "修改每日军功: bit es ±exploit"));
            mGMSets.Add("vs", new GMCommandInfo("GMVipSet", "修改Vip等级: bit vs lvl"));
            mGMSets.Add("ge", new GMCommandInfo("GMGiftsExchange", "兑换礼包: bit ge key"));
            mGMSets.Add("ic", new GMCommandInfo("GMItemChange", "修改道具: bit ic itemID count"));
            mGMSets.Add("gc", new GMCommandInfo("GMGoldChange", "修改金币: bit gc ±count"));

            mGMSets.Add("bbl", new GMCommandInfo("GMSetBaseBauildLvl", "[61f2ff]修改基地建筑等级: bit bbl cell_id build_lvl[-]"));
            mGMSets.Add("rbl", new GMCommandInfo("GMSetResBauildLvl", "[61f2ff]修改资源建筑等级: bit rbl build_index build_lvl[-]"));
            mGMSets.Add("sl", new GMCommandInfo("GMSetSiceneLvl", "[61f2ff]修改科技等级: bit sl sciene_type sciene_lvl[-]"));
        }

        /// <summary>
        /// Expects args[0] == "bit" and args[1] as the command key. An unknown key or a method name
        /// that cannot be found posts the command list to chat and returns false.
        /// </summary>
        private bool GMOper(string[] args)
        {
            if (args.Length < 2 || !mGMSets.ContainsKey(args[1]))
            {
                ShowGMSets();
                return false;
            }

            GMCommandInfo info = mGMSets[args[1]];
            // Type.GetMethod(string) only finds public methods, which is why every GM handler is
            // declared public.
            Type insType = this.GetType();
            MethodInfo theMethod = insType.GetMethod(info.Func);
            if (theMethod == null)
            {
                ShowGMSets();
                return false;
            }
            // The whole token array is passed as the handler's single string[] parameter. The
            // handler's bool decides whether OnClickSend clears the input.
            object result = theMethod.Invoke(this, new object[] { args });
            return (bool)result;
        }

        /// <summary>
        /// Builds one system message listing every key with its help text, one per line, in
        /// dictionary enumeration order.
        /// </summary>
        private void ShowGMSets()
        {
            Data.ChatData data = new Data.ChatData();
            string chat = "GM命令集合";
            foreach (var pair in mGMSets)
            {
                chat += "\n" + pair.Key + " " + pair.Value.Des;
            }
            data.Content = chat;
            data.Base.Time = DateTime.Now.ToString("HH:mm");
            AddSysChat(data);
        }

        /// <summary>
        /// Posts a system message quoting the failed input together with that command's help line.
        /// The commod argument must be a key in mGMSets, which GMOper has already checked.
        /// </summary>
        private void UseGMFaile(string commod, string input)
        {
            Data.ChatData data = new Data.ChatData();
            string des = string.Format("使用命令[{0}]失败, 错误的格式:{1}", commod, input);
            GMCommandInfo info = mGMSets[commod];
            data.Content = des + "\n" + commod + " " + info.Des;
            data.Base.Time = DateTime.Now.ToString("HH:mm");
            AddSysChat(data);
        }

        /// <summary>
        /// Every handler below follows one pattern: check the token count, convert the arguments,
        /// and on any failure report it through UseGMFaile and return false. Only a full parse
        /// sends the request.
        /// </summary>
        public bool GMLvlSet(string[] args)
        {
            if (args.Length < 3)
            {
                string input = string.Join(" ", args);
                UseGMFaile(args[1], input);
                return false;
            }

            // The initial value is never sent, because a failed conversion returns before the
            // send.
            uint param = 1;
            try
            {
                // Convert.ToUInt32 throws FormatException for non-numeric text and
                // OverflowException for negative or too-large values. For example, "bit ls -5"
                // ends in the failure message.
                param = Convert.ToUInt32(args[2]);
            }
            catch (Exception ex)
            {
                string input = string.Join(" ", args);
                UseGMFaile(args[1], input);
                return false; 
            }

            NetworkClient.Instance.SendMsgGMLvlSet(param);
            return true;
        }

        public bool GMEnergyChange(string[] args)
        {
            if (args.Length < 3)
            {
                string input = string.Join(" ", args);
                UseGMFaile(args[1], input);
                return false;
            }

            int param = 1;
            try
            {
                param = Convert.ToInt32(args[2]);
            }
            catch (Exception ex)
            {
                string input = string.Join(" ", args);
                UseGMFaile(args[1], input);
                return false;
            }

            NetworkClient.Instance.SendMsgGMEnergyChange(param);
            return true;
        }

        public bool GMPrestigeLvlSet(string[] args)
        {
            if (args.Length < 3)
            {
                string input = string.Join(" ", args);
                UseGMFaile(args[1], input);
                return false;
            }

            uint param = 1;
            try
            {
                param = Convert.ToUInt32(args[2]);
            }
            catch (Exception ex)
            {
                string input = string.Join(" ", args);
                UseGMFaile(args[1], input);
                return false;
            }

            NetworkClient.Instance.SendMsgGMPrestigeLvlSet(param);
            return true;
        }

        /// <summary>
        /// Needs five signed 64-bit amounts after the key, seven tokens in total. For example, "bit
        /// rc 100 -50 0 0 0" parses, while "bit rc 100" fails the count check.
        /// </summary>
        public bool GMResChange(string[] args)
        {
            // Extra tokens beyond the count the handler needs are ignored, here and in every
            // handler below.
            if (args.Length < 7)
            {
                string input = string.Join(" ", args);
                UseGMFaile(args[1], input);
                return false;
            }

            long iern = 0;
            long lead = 0;
            long oil = 0;
            long ti = 0;
            long crys = 0;

            try
            {
                iern = Convert.ToInt64(args[2]);
                lead = Convert.ToInt64(args[3]);
                oil = Convert.ToInt64(args[4]);
                ti = Convert.ToInt64(args[5]);
                crys = Convert.ToInt64(args[6]);
            }
            catch (Exception ex)
            {
                string input = string.Join(" ", args);
                UseGMFaile(args[1], input);
                return false;
            } 
            NetworkClient.Instance.SendMsgGMResChange(iern, lead, oil, ti, crys);
            return true;
        }

        /// <summary>
        /// The troop id must parse as uint and the count as a signed int, so negative counts are
        /// accepted.
        /// </summary>
        public bool GMTroopChange(string[] args)
        {
            if (args.Length < 4)
            {
                string input = string.Join(" ", args);
                UseGMFaile(args[1], input);
                return false;
            }

            uint id = 0;
            int count = 0;

            try
            {
                id = Convert.ToUInt32(args[2]);
                count = Convert.ToInt32(args[3]);
            }
            catch (Exception ex)
            {
                string input = string.Join(" ", args);
                UseGMFaile(args[1], input);
                return false;
            }

            NetworkClient.Instance.SendMsgGMTroopChange(id, count);
            return true;
        }

        /// <summary>
        /// Accepts only a non-negative 64-bit value, so a leading minus sign fails conversion.
        /// </summary>
        public bool GMDayExploitSet(string[] args)
        {
            if (args.Length < 3)
            {
                string input = string.Join(" ", args);
                UseGMFaile(args[1], input);
                return false;
            }

            ulong param = 0;
            try
            {
                param = Convert.ToUInt64(args[2]);
            }
            catch (Exception ex)
            {
                string input = string.Join(" ", args);
                UseGMFaile(args[1], input);
                return false;
            }

            NetworkClient.Instance.SendMsgGMDayExploitSet(param);
            return true;
        }

        public bool GMVipSet(string[] args)
        {
            if (args.Length < 3)
            {
                string input = string.Join(" ", args);
                UseGMFaile(args[1], input);
                return false;
            }

            uint param = 0;
            try
            {
                param = Convert.ToUInt32(args[2]);
            }
            catch (Exception ex)
            {
                string input = string.Join(" ", args);
                UseGMFaile(args[1], input);
                return false;
            }

            NetworkClient.Instance.SendMsgGMVipSet(param);
            return true;
        }


        /// <summary>
        /// Both item ID and count parse as uint, so a negative count fails with the help message.
        /// </summary>
        public bool GMItemChange(string[] args)
        {
            if (args.Length < 4)
            {
                string input = string.Join(" ", args);
                UseGMFaile(args[1], input);
                return false;
            }

            uint itemID = 0;
            uint count = 0;
            try
            {
                itemID = Convert.ToUInt32(args[2]);
                count = Convert.ToUInt32(args[3]);
            }
            catch (Exception ex)
            {
                string input = string.Join(" ", args);
                UseGMFaile(args[1], input);
                return false;
            }

            NetworkClient.Instance.SendMsgGMItemChange(itemID, count);
            return true;
        }

        /// <summary>
        /// The only handler that converts nothing: whatever is in args[2] is sent as the exchange
        /// key.
        /// </summary>
        public bool GMGiftsExchange(string[] args)
        {
            if (args.Length < 3)
            {
                string input = string.Join(" ", args);
                UseGMFaile(args[1], input);
                return false;
            }

            // Tokens come from splitting on single spaces, so a key containing a space arrives cut
            // at the first space.
            NetworkClient.Instance.SendMsgGiftsExchange(args[2]);
            return true;
        }

        /// <summary>
        /// The count parses as a signed int, so both additions and subtractions can be requested.
        /// </summary>
        public bool GMGoldChange(string[] args)
        {
            if (args.Length < 3)
            {
                string input = string.Join(" ", args);
                UseGMFaile(args[1], input);
                return false;
            }

            int count = 0;
            try
            {
                count = Convert.ToInt32(args[2]);
            }
            catch (Exception ex)
            {
                string input = string.Join(" ", args);
                UseGMFaile(args[1], input);
                return false;
            }

            NetworkClient.Instance.SendMsgGoldChange(count);
            return true;
        }

        /// <summary>
        /// Sends a cell id and level. This handler and the two below each need four tokens and
        /// parse both values as signed ints.
        /// </summary>
        public bool GMSetBaseBauildLvl(string[] args)
        {
            if (args.Length < 4)
            {
                string input = string.Join(" ", args);
                UseGMFaile(args[1], input);
                return false;
            }

            int cell_id = 0;
            int build_lvl = 0;

            try
            {
                cell_id = Convert.ToInt32(args[2]);
                build_lvl = Convert.ToInt32(args[3]);
            }
            catch (Exception ex)
            {
                string input = string.Join(" ", args);
                UseGMFaile(args[1], input);
                return false;
            } 
            NetworkClient.Instance.SendMsgSetBaseBuildLvl(cell_id, build_lvl);
            return true;
        }

        public bool GMSetResBauildLvl(string[] args)
        {
            if (args.Length < 4)
            {
                string input = string.Join(" ", args);
                UseGMFaile(args[1], input);
                return false;
            }

            int index = 0;
            int build_lvl = 0;

            try
            {
                index = Convert.ToInt32(args[2]);
                build_lvl = Convert.ToInt32(args[3]);
            }
            catch (Exception ex)
            {
                string input = string.Join(" ", args);
                UseGMFaile(args[1], input);
                return false;
            }
            NetworkClient.Instance.SendMsgSetResBuildLvl(index, build_lvl);
            return true;
        }

        /// <summary>
        /// Parses a type code and a level as ints and forwards both to SendMsgSetScieneLvl.
        /// </summary>
        public bool GMSetSiceneLvl(string[] args)
        {
            if (args.Length < 4)
            {
                string input = string.Join(" ", args);
                UseGMFaile(args[1], input);
                return false;
            }

            int type_code = 0;
            int level = 0;

            try
            {
                type_code = Convert.ToInt32(args[2]);
                level = Convert.ToInt32(args[3]);
            }
            catch (Exception ex)
            {
                string input = string.Join(" ", args);
                UseGMFaile(args[1], input);
                return false;
            } 
            NetworkClient.Instance.SendMsgSetScieneLvl(type_code, level);
            return true;
        }

        #endregion
    }
}
