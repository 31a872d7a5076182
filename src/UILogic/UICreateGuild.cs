/*
 * Drives the guild screen for a player who has no guild, with a paged guild list tab and a
 * create-guild tab. Opening a tab sends a list request, and the reply handler AskLastGuildBack
 * then fills rows, marks guilds already applied to and shows the screen. Search results replace
 * the rows and set mGuildIsSearch, so the next list request refetches from page 0. The create tab
 * checks the name and the cost in SatisfyCreateCondition before sending the create message.
 * CreateGuildSuccess sets a flag that WaitJoinGuildSuccess consumes, so the join tip is skipped
 * once.
 */
namespace UILogic
{
    using Data;
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    public class UICreateGuild : UIBase
    {
        private const int cGuildNameMinLength = 3;
        /// <summary>
        /// Rows in the grid, in display order. Guild rows carry PageNum 0, while the trailing row
        /// added by AddLastGuildTipsItem carries a page number above 0, which is how RemoveTipsItem
        /// tells it apart.
        /// </summary>
        private List<UIGuildListItem> mGuildItemList = new List<UIGuildListItem>();
        public UIButton mCloseButton;
        public UIToggleEx mGuildListToggle;
        public UIToggleEx mCreateToggle;
        public UISprite mGuildListContentSprite;
        public UISprite mCreateContentSprite;
        public UIButton mSearchButton;
        public UIToggleEx mCanJoinToggle;
        public UIGrid mGuildListGrid;
        public UILabel mSearchTipsLabel;
        public UILabel mReqAmethystLabel;
        public UILabel mReqIronLabel;
        public UILabel mReqHeavyOilLabel;
        public UILabel mReqNickelLabel;
        public UILabel mReqGoldLabel;
        public UILabel mGuildNameLabel;
        public UIInput mGuildNameInput;
        public UILabel mManifestoLabel;
        public UIInput mManifestoInput;
        public UIToggleEx mAllCanJoinToggle;
        public UIToggleEx mNeedAcceptToggle;
        public UIToggleEx mCostResToggle;
        public UIToggleEx mCostGoldToggle;
        public UIButton mCreateGuildButton;
        /// <summary>
        /// Next page to request, post-incremented by each request and by each trailing row, and set
        /// back to 0 by Reset. For example, after Reset, AskGuildList sends page 0 and leaves 1; a
        /// full reply then gives the trailing row page 1 and leaves 2.
        /// </summary>
        private uint mPageNum;
        /// <summary>
        /// True while the rows are search results; AskGuildList then discards them and requests the
        /// normal list even though rows exist.
        /// </summary>
        private bool mGuildIsSearch;
        /// <summary>
        /// Set by CreateGuildSuccess and cleared by WaitJoinGuildSuccess, so the join tip is not
        /// shown for the player's own new guild.
        /// </summary>
        private bool mIsCreateGuild;
        /// <summary>
        /// Tab that AskLastGuildBack selects when it shows the screen; set by ShowTab.
        /// </summary>
        private ENotJoinGuildTab mCurSelectTab = ENotJoinGuildTab.Listing;
        /// <summary>
        /// When false, AskLastGuildBack refreshes the rows without showing the screen or changing
        /// tabs; Reset and ShowTab set it back to true.
        /// </summary>
        private bool mIsOpenUIAskGuild = true;

        private void AddLastGuildTipsItem()
        {
            // Hands the current page to the new trailing row and advances the counter, the same
            // post-increment that AskGuildList uses.
            uint mPageNum = this.mPageNum;
            this.mPageNum = mPageNum + 1;
            Global.AddGuildListItem(this.mGuildItemList, this.mGuildListGrid, true, mPageNum, null);
        }

        public void AskGuildList()
        {
            // Amounts to "no rows, or the rows are search results". A normal list that is already
            // loaded is kept, so returning to the list tab sends nothing.
            if ((this.mGuildItemList.Count <= 0) || ((this.mGuildItemList.Count > 0) && this.mGuildIsSearch))
            {
                // The wait popup is hidden again in AskLastGuildBack when the reply arrives.
                Common.Singleton<PopupManager>.Instance.ShowPopup(PopupType.Wait);
                this.mGuildIsSearch = false;
                this.ClearGuildListItem();
                Network.NetworkClient client2 = Common.Singleton<Network.NetworkClient>.Instance;
                // Sends the current page and advances the counter; after Reset this requests page
                // 0.
                uint mPageNum = this.mPageNum;
                this.mPageNum = mPageNum + 1;
                client2.SendMsgGetLegionList(mPageNum);
            }
        }

        /// <summary>
        /// Reply handler for a list request: it appends the received guilds after the existing
        /// rows, so successive pages accumulate in one grid.
        /// </summary>
        public void AskLastGuildBack(List<GuildItemInfo> searchGuildList)
        {
            Common.Singleton<PopupManager>.Instance.HidePopup(PopupType.Wait);
            this.SetSearchTipsVisible(false);
            // Drops the old trailing row before appending, so that row stays last.
            this.RemoveTipsItem();
            using (List<GuildItemInfo>.Enumerator enumerator = searchGuildList.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    GuildItemInfo current = enumerator.Current;
                    Global.AddGuildListItem(this.mGuildItemList, this.mGuildListGrid, false, 0, current);
                }
            }
            uint sendCount = Common.Singleton<Config.ConfigManager>.Instance.LegionFormulaConfig.GetInfo().ListSendCount;
            // A reply with at least ListSendCount guilds is treated as a full page that may have
            // more after it, so a trailing row is added. With ListSendCount 20, for example, 20
            // guilds add the row and 19 do not.
            if (searchGuildList.Count >= sendCount)
            {
                this.AddLastGuildTipsItem();
            }
            else
            {
                this.RemoveTipsItem();
            }
            // Runs after the rows exist, so guilds with a pending application show as waiting.
            this.FillApplyData();
            if (this.mIsOpenUIAskGuild)
            {
                Common.Singleton<UIManager>.Instance.ShowUI(UIType.CreateGuild);
                if (this.mCurSelectTab == ENotJoinGuildTab.Listing)
                {
                    this.SetSelectedTab(true, false);
                }
                else
                {
                    this.SetSelectedTab(false, true);
                }
            }
        }

        private void ClearGuildListItem()
        {
            // Destroys every row object first and clears the list afterwards, because removing
            // entries inside the enumeration would throw.
            using (List<UIGuildListItem>.Enumerator enumerator = this.mGuildItemList.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    UIGuildListItem current = enumerator.Current;
                    UnityEngine.Object.Destroy(current.gameObject);
                }
            }
            this.mGuildItemList.Clear();
        }

        public override void Init()
        {
            // The can-join filter toggle stays hidden, and the search tip appears only after an
            // empty search.
            this.mCanJoinToggle.gameObject.SetActive(false);
            this.SetSearchTipsVisible(false);
        }

        public override void Reset()
        {
            // Goes back to page 0 and to replies that open the screen. mGuildIsSearch is not
            // touched here, so SearchGuildSuccess can set it before calling Reset.
            this.mPageNum = 0;
            this.mIsOpenUIAskGuild = true;
            this.ClearGuildListItem();
            this.ResetCreateShow();
        }

        public void RemoveTipsItem()
        {
            // Only the last row is examined, because AskLastGuildBack appends the trailing row
            // after all guild rows.
            int index = this.mGuildItemList.Count - 1;
            if (index > 0)
            {
                UIGuildListItem item = this.mGuildItemList[index];
                // Guild rows are added with page 0, so a positive page marks the trailing row.
                if (item.PageNum > 0)
                {
                    UnityEngine.Object.Destroy(item.gameObject);
                    this.mGuildItemList.Remove(item);
                }
            }
        }

        public override void RegisterEvent()
        {
        }

        private void ResetCreateShow()
        {
            this.mGuildNameLabel.text = string.Empty;
            this.mGuildNameInput.value = string.Empty;
            this.mManifestoLabel.text = string.Empty;
            this.mManifestoInput.value = string.Empty;
            // Form defaults: anyone can join, and the guild is paid for with resources.
            this.mAllCanJoinToggle.value = true;
            this.mNeedAcceptToggle.value = false;
            this.mCostResToggle.value = true;
            this.mCostGoldToggle.value = false;
        }

        private bool SatisfyCreateCondition()
        {
            Config.SingleInfo info = Common.Singleton<Config.ConfigManager>.Instance.SingleConfig.GetInfo();
            // Spaces are stripped before checking, so " a b " counts as "ab", length 2, and fails
            // the 3-character minimum.
            string str = this.mGuildNameLabel.text.Replace(" ", string.Empty);
            if (str == string.Empty)
            {
                FlyTips.ShowWarming(info.GuildIsEmptyTips);
                return false;
            }
            if (str.Length < 3)
            {
                FlyTips.ShowWarming(info.GuildNameTooShortTips);
                return false;
            }
            Config.LegionFormulaInfo info2 = Common.Singleton<Config.ConfigManager>.Instance.LegionFormulaConfig.GetInfo();
            // Resource payment checks the four resources against config; gold is not checked on
            // this path.
            if (this.mCostResToggle.value)
            {
                ResourceData resData = Common.Singleton<RoleResData>.Instance.ResData;
                // Falling short on any one resource rejects the request, so having enough of three
                // but too little Nickel still shows the not-enough tip.
                if (((((resData.Amethyst < info2.CreateReqCrys) || (resData.Iron < info2.CreateReqIron)) || (resData.HeavyOil < info2.CreateReqOil)) || (resData.Nickel < info2.CreateReqLead)))
                {
                    FlyTips.ShowWarming(info.CreateGuildResNotEnough);
                    return false;
                }
                return true;
            }
            Config.VIPInfo info3 = Common.Singleton<Config.ConfigManager>.Instance.VIPConfig.GetInfo(Common.Singleton<RoleBaseData>.Instance.VIP);
            // A nonzero free-creation flag in the player's VIP level config skips the gold check
            // entirely.
            if (info3.LegionGlodCreateFree != 0)
            {
                return true;
            }
            // The checked price matches the one SetReqCondition shows: VipCreateReqGold for any VIP
            // above 0, CreateReqGold otherwise.
            uint createReqGold = info2.CreateReqGold;
            if (Common.Singleton<RoleBaseData>.Instance.VIP > 0)
            {
                createReqGold = info2.VipCreateReqGold;
            }
            // No warning is shown here when gold falls short, unlike the name and resource checks.
            if (!Global.GoldEnough(createReqGold))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Fills the cost labels. Each value is prefixed with the NGUI colour tag [ff0000] when the
        /// player holds less than required, so 300 iron against a requirement of 500 turns the iron
        /// label red.
        /// </summary>
        private void SetReqCondition()
        {
            ResourceData resData = Common.Singleton<RoleResData>.Instance.ResData;
            Config.LegionFormulaInfo info = Common.Singleton<Config.ConfigManager>.Instance.LegionFormulaConfig.GetInfo();
            if (resData.Amethyst >= info.CreateReqCrys)
            {
                this.mReqAmethystLabel.text = Global.ResToUpString<uint>(info.CreateReqCrys);
            }
            else
            {
                this.mReqAmethystLabel.text = "[ff0000]" + Global.ResToUpString<uint>(info.CreateReqCrys);
            }
            if (resData.Iron >= info.CreateReqIron)
            {
                this.mReqIronLabel.text = Global.ResToUpString<uint>(info.CreateReqIron);
            }
            else
            {
                this.mReqIronLabel.text = "[ff0000]" + Global.ResToUpString<uint>(info.CreateReqIron);
            }
            if (resData.HeavyOil >= info.CreateReqOil)
            {
                this.mReqHeavyOilLabel.text = Global.ResToUpString<uint>(info.CreateReqOil);
            }
            else
            {
                this.mReqHeavyOilLabel.text = "[ff0000]" + Global.ResToUpString<uint>(info.CreateReqOil);
            }
            if (resData.Nickel >= info.CreateReqLead)
            {
                this.mReqNickelLabel.text = Global.ResToUpString<uint>(info.CreateReqLead);
            }
            else
            {
                this.mReqNickelLabel.text = "[ff0000]" + Global.ResToUpString<uint>(info.CreateReqLead);
            }
            // Gold is shown as a plain number rather than through ResToUpString, and any VIP level
            // above 0 uses the VIP price.
            uint createReqGold = info.CreateReqGold;
            if (Common.Singleton<RoleBaseData>.Instance.VIP > 0)
            {
                createReqGold = info.VipCreateReqGold;
            }
            if (Common.Singleton<RoleBaseData>.Instance.Gold >= createReqGold)
            {
                this.mReqGoldLabel.text = createReqGold.ToString();
            }
            else
            {
                this.mReqGoldLabel.text = "[ff0000]" + createReqGold;
            }
        }

        /// <summary>
        /// Keeps the two tab toggles and their content panels in step; callers pass opposite
        /// values.
        /// </summary>
        private void SetSelectedTab(bool guildList, bool create)
        {
            this.mGuildListToggle.value = guildList;
            this.mCreateToggle.value = create;
            this.mGuildListContentSprite.gameObject.SetActive(guildList);
            this.mCreateContentSprite.gameObject.SetActive(create);
        }

        private void SetSearchTipsVisible(bool flag)
        {
            this.mSearchTipsLabel.gameObject.SetActive(flag);
        }

        /// <summary>
        /// Entry point for opening the screen on a tab. The screen is not shown here;
        /// AskLastGuildBack shows it when a list reply arrives. After Hide has cleared the rows,
        /// AskGuildList always sends that request.
        /// </summary>
        public void ShowTab(ENotJoinGuildTab tab)
        {
            this.mIsOpenUIAskGuild = true;
            this.mCurSelectTab = tab;
            this.AskGuildList();
            // The cost labels are refreshed right away from the player's current resources and
            // gold.
            this.SetReqCondition();
        }

        public override void Hide()
        {
            // Reset runs first, so reopening starts from an empty list and a blank form.
            this.Reset();
            base.Hide();
        }

        public void SearchGuildSuccess(List<GuildItemInfo> searchGuildList)
        {
            // Set before Reset, which leaves this flag alone, so the next AskGuildList refetches
            // the normal list.
            this.mGuildIsSearch = true;
            // Clears all rows and the create form, and sets the page back to 0.
            this.Reset();
            // The no-results tip shows only for an empty result; search rows get no trailing row
            // and no apply marks.
            bool flag = searchGuildList.Count <= 0;
            this.SetSearchTipsVisible(flag);
            using (List<GuildItemInfo>.Enumerator enumerator = searchGuildList.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    GuildItemInfo current = enumerator.Current;
                    Global.AddGuildListItem(this.mGuildItemList, this.mGuildListGrid, false, 0, current);
                }
            }
        }

        public void FillApplyData()
        {
            // For each guild ID with a pending application, marks the first row with that ID as
            // waiting; IDs that have no row are ignored.
            List<ulong> applyList = Common.Singleton<RoleApplyGuildData>.Instance.GetApplyList();
            foreach (ulong applyGuildID in applyList)
            {
                foreach (UIGuildListItem item in this.mGuildItemList)
                {
                    if (applyGuildID == item.GuildID)
                    {
                        item.SetItemState(EGuildListItemState.ApplyWait);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Marks only the first row matching guildID; when nothing matches, nothing changes.
        /// </summary>
        public void SetApplyState(ulong guildID)
        {
            foreach (UIGuildListItem item in this.mGuildItemList)
            {
                if (guildID == item.GuildID)
                {
                    item.SetItemState(EGuildListItemState.ApplyWait);
                    return;
                }
            }
        }

        /// <summary>
        /// Returns the first matching row to its normal Check state; when nothing matches, nothing
        /// changes.
        /// </summary>
        public void SetCancelApplyState(ulong guildID)
        {
            foreach (UIGuildListItem item in this.mGuildItemList)
            {
                if (guildID == item.GuildID)
                {
                    item.SetItemState(EGuildListItemState.Check);
                    return;
                }
            }
        }

        public void CreateGuildSuccess()
        {
            // This flag has to be set before WaitJoinGuildSuccess runs for the same creation, so
            // that method suppresses its join tip.
            this.mIsCreateGuild = true;
            Common.Singleton<PopupManager>.Instance.HidePopup(PopupType.Wait);
            Common.Singleton<UIManager>.Instance.ShowUI(UIType.Main);
            Config.SingleInfo info = Common.Singleton<Config.ConfigManager>.Instance.SingleConfig.GetInfo();
            FlyTips.ShowSingle(info.CreateGuildSuccess);
        }

        public void WaitJoinGuildSuccess()
        {
            // Skipped when this join follows the player's own creation. The flag is cleared either
            // way, so it suppresses one join only.
            if (!this.mIsCreateGuild)
            {
                Config.SingleInfo info = Common.Singleton<Config.ConfigManager>.Instance.SingleConfig.GetInfo();
                FlyTips.ShowSingle(info.JoinGuildSuccessTips);
                // Switches to the main screen only if this screen is open, so a join that arrives
                // elsewhere does not change screens.
                if (Common.Singleton<UIManager>.Instance.IsShow(UIType.CreateGuild))
                {
                    Common.Singleton<UIManager>.Instance.ShowUI(UIType.Main);
                }
            }
            this.mIsCreateGuild = false;
        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(this.mCloseButton.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickClose);
            UIEventListenerEx.Get(this.mSearchButton.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickSearch);
            UIEventListenerEx.Get(this.mCanJoinToggle.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickCanJoin);
            UIEventListenerEx.Get(this.mCreateGuildButton.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickCreateGuild);
            UIEventListenerEx.Get(this.mGuildListToggle.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickGuildListTab);
            // Name edits feed mGuildNameLabel, which is what the validation and the create message
            // read.
            EventDelegate.Add(this.mGuildNameInput.onChange, new EventDelegate.Callback(this.OnChangeGuildName));
        }

        public override void CheckWidgets()
        {
        }

        private void OnChangeGuildName()
        {
            // Removes line breaks, then writes the result back to both the input and the label.
            string str = this.mGuildNameInput.value.Replace("\n", string.Empty);
            this.mGuildNameInput.value = str;
            this.mGuildNameLabel.text = str;
        }

        private void OnClickClose(GameObject go)
        {
            Common.Singleton<UIManager>.Instance.ShowUI(UIType.Main);
        }

        private void OnClickCreateGuild(GameObject go)
        {
            if (this.SatisfyCreateCondition())
            {
                int resource;
                // Payment code sent to the server: 0 for resources, 1 for gold.
                if (this.mCostResToggle.value)
                {
                    resource = 0;
                }
                else
                {
                    resource = 1;
                }
                int joinType;
                // Join code sent to the server: 0 when anyone can join, 1 otherwise.
                if (this.mAllCanJoinToggle.value)
                {
                    joinType = 0;
                }
                else
                {
                    joinType = 1;
                }
                // The wait popup is hidden by CreateGuildSuccess.
                Common.Singleton<PopupManager>.Instance.ShowPopup(PopupType.Wait);
                Common.Singleton<Network.NetworkClient>.Instance.SendMsgCreateLegion(resource, this.mGuildNameLabel.text, this.mManifestoLabel.text, joinType);
            }
        }

        private void OnClickGuildListTab(GameObject go)
        {
            // Rechecks the list, which is refetched only when it is empty or holds search results.
            this.AskGuildList();
        }

        private void OnClickCanJoin(GameObject go)
        {
            if (this.mCanJoinToggle.value)
            {
            }
        }

        private void OnClickSearch(GameObject go)
        {
            Common.Singleton<PopupManager>.Instance.ShowPopup(PopupType.SearchGuild);
        }

        /// <summary>
        /// Lets other code make the next list reply refresh the rows without opening the screen.
        /// </summary>
        public bool IsOpenUIAskGuild
        {
            get
            {
                return this.mIsOpenUIAskGuild;
            }
            set
            {
                this.mIsOpenUIAskGuild = value;
            }
        }
    }
}
