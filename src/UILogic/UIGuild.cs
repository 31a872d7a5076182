/*
 * Drives the guild window: three top tabs (info, features, guild listing), and within info four
 * sub tabs (summary, members, donation ranking, applicants). Most sections load on demand: a click
 * or Show checks a first-check flag, shows the Wait popup and sends a network request. The
 * matching public success handler, called when the reply arrives, hides the popup, clears the flag
 * and fills widgets from the RoleGuildData, RoleBaseData and ConfigManager singletons. The flags,
 * the per-position member tallies and the paged guild-list items are shared across calls. Reset
 * marks every section stale, while Hide marks only the member and donation sections stale.
 */
using System.Collections.Generic;
using Common;
using Config;
using Network;
using UnityEngine;
using Data;
using System;

namespace UILogic
{
    public class UIGuild : UIBase
    {
        /// <summary>
        /// Lets AskGuildList send the list request once per showing. AskGuildList clears it when it
        /// sends, and Hide sets it again.
        /// </summary>
        private bool mCanAskGuildList = true;

        /// <summary>
        /// Next page number for the guild listing. ClearGuildListItem sets it to 0 and AskGuildList
        /// sends it with a post-increment, so the first request asks for page 0 and leaves this at
        /// 1.
        /// </summary>
        private UInt32 mPageNum;
        /// <summary>
        /// Set by SearchGuildSuccess when search results replace the listing, so the next
        /// AskGuildList rebuilds the full list even though mCanAskGuildList is false.
        /// </summary>
        private bool mGuildIsSearch;

        /// <summary>
        /// Rows of the listing grid. Index 0 is the player's own guild row added by
        /// AddOwnGuildItem, and the last row may be a next-page tips row whose PageNum is above 0.
        /// </summary>
        private List<UIGuildListItem> mGuildItemList = new List<UIGuildListItem>();

        /// <summary>
        /// Number of EGuildPosition values, used as the number of position groups in the member
        /// table and as the base of the reversed index in GetMemberGridItem.
        /// </summary>
        private int mTotalMemberPos = Enum.GetValues(typeof (EGuildPosition)).Length;

        /// <summary>
        /// While a flag is true its section has not been fetched since the last Reset or Hide, so
        /// opening it sends a request. The success handler sets the flag false, and later opens
        /// reuse the cached widgets.
        /// </summary>
        private bool mFirstCheckSummary = true;
        private bool mFirstCheckMember = true;
        private bool mFirstCheckDonation = true;
        private bool mFirstCheckApply = true;
        private bool mFirstCheckScience = true;

        /// <summary>
        /// Members tallied per position by RefreshMemberInfo: R1 holds Doyen, R2 Deputy, R3
        /// Treasurer and R4 Nightwish.
        /// </summary>
        private List<GuildMemberData> mR1MemberList = new List<GuildMemberData>();
        private List<GuildMemberData> mR2MemberList = new List<GuildMemberData>();
        private List<GuildMemberData> mR3MemberList = new List<GuildMemberData>();
        private List<GuildMemberData> mR4MemberList = new List<GuildMemberData>();

        /// <summary>
        /// Online members in the matching R list. Each is counted only when a member is first added
        /// to that list.
        /// </summary>
        private int mR1OnlineCount;
        private int mR2OnlineCount;
        private int mR3OnlineCount;
        private int mR4OnlineCount;

        //Widgets
        public UIButton mCloseButton;

        /// <summary>
        /// Each top tab and sub tab toggle is paired with the content sprite that
        /// SetTabSelectedState or SetSubTabSelectedState shows alongside it.
        /// </summary>
        public UIToggleEx mInfoToggle;
        public UIToggleEx mFeatureToggle;
        public UIToggleEx mGuildListToggle;
        public UISprite mInfoContentSprite;
        public UISprite mFeatureContentSprite;
        public UISprite mGuildListContentSprite;
        public UIToggleEx mSummaryToggle;
        public UIToggleEx mMemberToggle;
        public UIToggleEx mDonationToggle;
        public UIToggleEx mApplyToggle;
        public UISprite mSummaryContentSprite;
        public UISprite mMemberContentSprite;
        public UISprite mDonationContentSprite;
        public UISprite mApplyContentSprite;

        /// <summary>
        /// Labels of the summary sub tab, filled by FillSummaryData and its Set helpers.
        /// </summary>
        public UILabel mSGuildNameLabel;
        public UILabel mSDoyenNameLabel;
        public UILabel mSGuildRankingLabel;
        public UILabel mSGuildLvlLabel;
        public UILabel mSGuildGoldLabel;
        public UILabel mSGuildPeopleLabel;
        public UILabel mSJoinTypeLabel;
        public UILabel mSJoinConditionLabel;
        public UILabel mSInsideNoticeLabel;
        public UIButton mSQuitGuildButton;
        public UIButtonEx mSEditButton;

        public GuildMemberTable mMemberRankTable;

        public GuildDonationGrid mDonationGridScript;

        public UIButtonEx mAllRejectButton;
        public UILabel mNoApplyTipsLabel;
        public UILabel mApplyTipsCountLabel;
        public GuildApplierGrid mApplyGridScript;

        public UIButton mEnterShopButton;
        public UIButton mEnterScienceButton;
        public UIButton mEnterCopyButton;
        public UIButton mEnterEventButton;
        public UIButton mEnterDepotButton;

        public UIButton mSearchButton;
        public UIGrid mGuildListGrid;
        public UILabel mSearchTipsLabel;

        /// <summary>
        /// Gives access to the position-group items, which FillMemberListData orders from the
        /// highest position value down.
        /// </summary>
        public List<UIGuildMemberGridItem> GetMemberGridItemList()
        {
            return mMemberRankTable.ItemList;
        }

        public override void CheckWidgets()
        {
        }

        /// <summary>
        /// Pre-creates 50 donation rows, because FillDonationData indexes rows directly without
        /// creating them. It then sets the applicant tips from whatever applicant items are active
        /// at start.
        /// </summary>
        public override void Init()
        {
            BitUnity.SetActiveSelf(mSQuitGuildButton.gameObject, true);

            UIItemPrefabInfo prefabInfo = Singleton<ConfigManager>.Instance.UIItemPrefabConfig.GetInfo();
            mMemberRankTable.InitItemPrefabPath(prefabInfo.GuildMemberGridItem);
            mDonationGridScript.InitItemPrefabPath(prefabInfo.GuildDonationItem);
            mDonationGridScript.ExpandCreateItem(50);
            mApplyGridScript.InitItemPrefabPath(prefabInfo.GuildApplierItem);
            // With no applicant rows yet, the count is 0: reject-all is disabled and the
            // no-applicant tip shows.
            SetApplyWidgetsState();
        }

        /// <summary>
        /// Connects clicks to handlers through UIEventListenerEx. The summary, info and feature
        /// toggles get no handler here.
        /// </summary>
        public override void BindingEvent()
        {
            UIEventListenerEx.Get(mCloseButton.gameObject).onClick = OnClickClose;
            UIEventListenerEx.Get(mMemberToggle.gameObject).onClick = OnClickMemberTab;
            UIEventListenerEx.Get(mDonationToggle.gameObject).onClick = OnClickDonationTab;
            UIEventListenerEx.Get(mApplyToggle.gameObject).onClick = OnClickApplyTab;
            UIEventListenerEx.Get(mSQuitGuildButton.gameObject).onClick = OnClickQuitGuild;
            UIEventListenerEx.Get(mSEditButton.gameObject).onClick = OnClickEdit;
            UIEventListenerEx.Get(mAllRejectButton.gameObject).onClick = OnClickAllReject;
            UIEventListenerEx.Get(mGuildListToggle.gameObject).onClick = OnClickGuildListTab;
            UIEventListenerEx.Get(mEnterShopButton.gameObject).onClick = OnClickEnterShop;
            UIEventListenerEx.Get(mEnterScienceButton.gameObject).onClick = OnClickEnterScience;
            UIEventListenerEx.Get(mEnterCopyButton.gameObject).onClick = OnClickEnterCopy;
            UIEventListenerEx.Get(mEnterEventButton.gameObject).onClick = OnClickEnterEvent;
            UIEventListenerEx.Get(mEnterDepotButton.gameObject).onClick = OnClickEnterDepot;
            UIEventListenerEx.Get(mSearchButton.gameObject).onClick = OnClickSearch;
        }

        /// <summary>
        /// Marks every cached section stale, so the next Show or tab click fetches it again,
        /// including science, which Hide leaves cached.
        /// </summary>
        public override void Reset()
        {
            mFirstCheckSummary = true;
            mFirstCheckMember = true;
            mFirstCheckDonation = true;
            mFirstCheckApply = true;
            mFirstCheckScience = true;
        }

        public override void RegisterEvent()
        {
        }


        /// <summary>
        /// Requests the summary and member list when stale, before base.Show. Both requests can be
        /// in flight at once. Their replies arrive through AskSummarySuccess and
        /// AskMemberListSuccess, each of which hides the Wait popup.
        /// </summary>
        public override void Show()
        {
            if (mFirstCheckSummary)
            {
                Singleton<PopupManager>.Instance.ShowPopup(PopupType.Wait);
                Singleton<NetworkClient>.Instance.SendMsgSeeSelfLegion();
            }
            if (mFirstCheckMember)
            {
                Singleton<PopupManager>.Instance.ShowPopup(PopupType.Wait);
                Singleton<NetworkClient>.Instance.SendMsgGetLegionMems();
            }
            base.Show();
        }

        /// <summary>
        /// Member and donation data are refetched on the next open, and the listing may be
        /// requested again. Summary, applicants and science stay cached until Reset.
        /// </summary>
        public override void Hide()
        {
            mFirstCheckDonation = true;
            mFirstCheckMember = true;
            mCanAskGuildList = true;
            base.Hide();
        }

        private void OnClickClose(GameObject go)
        {
            Singleton<UIManager>.Instance.ShowUI(UIType.Main);
        }

        /// <summary>
        /// A stale list is fetched, and AskMemberListSuccess rebuilds and collapses it. Otherwise
        /// the cached groups are collapsed and scrolled to the top.
        /// </summary>
        private void OnClickMemberTab(GameObject go)
        {
            if (mFirstCheckMember)
            {
                Singleton<PopupManager>.Instance.ShowPopup(PopupType.Wait);
                Singleton<NetworkClient>.Instance.SendMsgGetLegionMems();
            }
            else
            {
                ShrinkAllMemberItem();
            }
        }

        /// <summary>
        /// When not stale, nothing is sent and the existing rows stay as they are.
        /// </summary>
        private void OnClickDonationTab(GameObject go)
        {
            if (mFirstCheckDonation)
            {
                Singleton<PopupManager>.Instance.ShowPopup(PopupType.Wait);
                Singleton<NetworkClient>.Instance.SendMsgGetLegionMemsDonation();
            }
        }

        /// <summary>
        /// A cached list is only scrolled back to the top immediately (duration 0).
        /// </summary>
        private void OnClickApplyTab(GameObject go)
        {
            if (mFirstCheckApply)
            {
                Singleton<PopupManager>.Instance.ShowPopup(PopupType.Wait);
                Singleton<NetworkClient>.Instance.SendMsgGetLegionApplierInfo();
            }
            else
            {
                mApplyGridScript.ScrollToEdge(EListEdge.Top, 0f);
            }
        }

        private void OnClickQuitGuild(GameObject go)
        {
            Global.QuitGuildAgainComfirm();
        }

        private void OnClickEdit(GameObject go)
        {
            Singleton<PopupManager>.Instance.ShowPopup(PopupType.EditGuild);
        }

        /// <summary>
        /// Sends one reject request per active applicant row with a non-zero RoleID. Inactive rows
        /// are pooled leftovers from HideAllItem or cleared rows, so they are skipped. One Wait
        /// popup covers the whole batch.
        /// </summary>
        private void OnClickAllReject(GameObject go)
        {
            Singleton<PopupManager>.Instance.ShowPopup(PopupType.Wait);
            for (int i = 0; i < mApplyGridScript.ItemList.Count; i++)
            {
                UIGuildApplierItem item = mApplyGridScript.ItemList[i];
                if (BitUnity.GetActiveSelf(item.gameObject) && item.RoleID != 0)
                {
                    Singleton<NetworkClient>.Instance.SendMsgLegionApplyOp(item.RoleID, (uint)EApplyJoinGuildOperation.REJECT);
                }
            }
        }

        /// <summary>
        /// Whether a request is actually sent is decided by AskGuildList's flags.
        /// </summary>
        private void OnClickGuildListTab(GameObject go)
        {
            AskGuildList();
        }

        private void OnClickEnterShop(GameObject go)
        {
            Singleton<PopupManager>.Instance.ShowPopup(PopupType.Wait);
            Singleton<NetworkClient>.Instance.SendMsgGetLegionShopMemInfo();
        }

        private void OnClickEnterScience(GameObject go)
        {
            EnterGuildScience();
        }

        private void OnClickEnterCopy(GameObject go)
        {
            Singleton<PopupManager>.Instance.ShowPopup(PopupType.Wait);
            Singleton<NetworkClient>.Instance.SendMsgGetLegionCpysInfo();
        }

        /// <summary>
        /// The event window's own FirstAskEvent flag decides between fetching (with argument 0) and
        /// opening the cached window.
        /// </summary>
        private void OnClickEnterEvent(GameObject go)
        {
            if (Singleton<UIManager>.Instance.GuildEventUI.FirstAskEvent)
            {
                Singleton<PopupManager>.Instance.ShowPopup(PopupType.Wait);
                Singleton<NetworkClient>.Instance.SendMsgGetLegionEvent(0);
            }
            else
            {
                Singleton<UIManager>.Instance.ShowUI(UIType.GuildEvent);
            }
        }

        /// <summary>
        /// Same pattern as the event button, using the depot window's FirstAskDepotInfo flag.
        /// </summary>
        private void OnClickEnterDepot(GameObject go)
        {
            if (Singleton<UIManager>.Instance.GuildDepotUI.FirstAskDepotInfo)
            {
                Singleton<PopupManager>.Instance.ShowPopup(PopupType.Wait);
                Singleton<NetworkClient>.Instance.SendMsgGetLegionStoreInfo();
            }
            else
            {
                Singleton<UIManager>.Instance.ShowUI(UIType.GuildDepot);
            }
        }

        private void OnClickSearch(GameObject go)
        {
            Singleton<PopupManager>.Instance.ShowPopup(PopupType.SearchGuild);
        }

        private void OnClickAllSendMail(GameObject go)
        {
        }

        /// <summary>
        /// Asks every position group to redraw itself from its current members.
        /// </summary>
        public void RefreshAllMemberItem()
        {
            for (int i = 0; i < mMemberRankTable.ItemList.Count; i++)
            {
                UIGuildMemberGridItem item = mMemberRankTable.ItemList[i];
                item.RefreshItem();
            }
        }

        /// <summary>
        /// Collapses every group, then repositions the table so collapsed heights close the gaps,
        /// and scrolls to the top over 0.05.
        /// </summary>
        private void ShrinkAllMemberItem()
        {
            for (int i = 0; i < mMemberRankTable.ItemList.Count; i++)
            {
                UIGuildMemberGridItem item = mMemberRankTable.ItemList[i];
                item.ShrinkItem();
            }
            mMemberRankTable.RepositionList();
            mMemberRankTable.ScrollToEdge(EListEdge.Top, 0.05f);
        }

        /// <summary>
        /// Opens the guild window first, then selects the tab. Only the Info tab also resets its
        /// sub tab to Summary. Listing does not call AskGuildList here; that happens on the listing
        /// toggle's click.
        /// </summary>
        public void ShowTab(EJoinGuildTab tab)
        {
            Singleton<UIManager>.Instance.ShowUI(UIType.Guild);
            switch (tab)
            {
                case EJoinGuildTab.Info:
                    SetTabSelectedState(true, false, false);
                    SetSelectedSubTab(EGuildInfoSubTab.Summary);
                    break;
                case EJoinGuildTab.Feature:
                    SetTabSelectedState(false, true, false);
                    break;
                case EJoinGuildTab.Listing:
                    SetTabSelectedState(false, false, true);
                    break;
            }
        }

        /// <summary>
        /// Sets toggle values and content visibility together, so the visible pane always matches
        /// the selected tab.
        /// </summary>
        private void SetTabSelectedState(bool info, bool feature, bool listing)
        {
            mInfoToggle.value = info;
            mFeatureToggle.value = feature;
            mGuildListToggle.value = listing;

            BitUnity.SetActiveSelf(mInfoContentSprite.gameObject, info);
            BitUnity.SetActiveSelf(mFeatureContentSprite.gameObject, feature);
            BitUnity.SetActiveSelf(mGuildListContentSprite.gameObject, listing);
        }

        /// <summary>
        /// Selecting MemberList rebuilds the groups at once from cached RoleGuildData. The other
        /// sub tabs only switch visibility.
        /// </summary>
        private void SetSelectedSubTab(EGuildInfoSubTab subTab)
        {
            switch (subTab)
            {
                case EGuildInfoSubTab.Summary:
                    SetSubTabSelectedState(true, false, false, false);
                    break;
                case EGuildInfoSubTab.MemberList:
                    SetSubTabSelectedState(false, true, false, false);
                    FillMemberListData();
                    break;
                case EGuildInfoSubTab.DonationRanking:
                    SetSubTabSelectedState(false, false, true, false);
                    break;
                case EGuildInfoSubTab.ApplyJoin:
                    SetSubTabSelectedState(false, false, false, true);
                    break;
            }
        }

        private void SetSubTabSelectedState(bool summary, bool memberList, bool donation, bool applyJoin)
        {
            mSummaryToggle.value = summary;
            mMemberToggle.value = memberList;
            mDonationToggle.value = donation;
            mApplyToggle.value = applyJoin;
            BitUnity.SetActiveSelf(mSummaryContentSprite.gameObject, summary);
            BitUnity.SetActiveSelf(mMemberContentSprite.gameObject, memberList);
            BitUnity.SetActiveSelf(mDonationContentSprite.gameObject, donation);
            BitUnity.SetActiveSelf(mApplyContentSprite.gameObject, applyJoin);
        }

        /// <summary>
        /// Sends when this is the first request since Hide, or when search results are showing. It
        /// then rebuilds the list with the own-guild row first and requests page 0. For example,
        /// after Hide and a listing click it sends page 0 and sets mPageNum to 1; a second click
        /// sends nothing until a search or Hide.
        /// </summary>
        public void AskGuildList()
        {
            bool isAsk = false;
            if (mCanAskGuildList)
            {
                isAsk = true;
            }
            else if (mGuildIsSearch)
            {
                isAsk = true;
            }
            if (isAsk)
            {
                Singleton<PopupManager>.Instance.ShowPopup(PopupType.Wait);
                mCanAskGuildList = false;
                mGuildIsSearch = false;
                ClearGuildListItem();
                AddOwnGuildItem();
                Singleton<NetworkClient>.Instance.SendMsgGetLegionList(mPageNum++);
            }
        }

        /// <summary>
        /// Reply handler for the summary request sent by Show.
        /// </summary>
        public void AskSummarySuccess()
        {
            Singleton<PopupManager>.Instance.HidePopup(PopupType.Wait);
            mFirstCheckSummary = false;
            FillSummaryData();
        }

        /// <summary>
        /// The level and member capacity come from RoleBaseData.ArmyLvl rather than from the
        /// summary's base data. SetOwnPos updates the edit button for the player's position.
        /// </summary>
        private void FillSummaryData()
        {
            GuildBaseData baseData = Singleton<RoleGuildData>.Instance.SummaryData.BaseData;
            mSGuildNameLabel.text = baseData.GuildName;
            SetDoyenName();
            SetGuildRanking(baseData.Ranking);
            SetGuildLvl();
            SetGuildFund();
            SetGuildMemberCount();
            SetOwnPos();
            SetGuildInfo();
        }

        public void SetDoyenName()
        {
            mSDoyenNameLabel.text = Singleton<RoleGuildData>.Instance.SummaryData.BaseData.DoyenName;
        }


        private void SetGuildRanking(UInt32 ranking)
        {
            mSGuildRankingLabel.text = ranking.ToString();
        }

        private void SetGuildLvl()
        {
            mSGuildLvlLabel.text = Singleton<RoleBaseData>.Instance.ArmyLvl.ToString();
        }

        /// <summary>
        /// Level and member capacity both depend on ArmyLvl, so both labels are refreshed together.
        /// </summary>
        public void GuildLvlChanged()
        {
            SetGuildLvl();
            SetGuildMemberCount();
        }
        /// <summary>
        /// The fund label shows GuildPower formatted by Global.PowerToFormatString.
        /// </summary>
        public void SetGuildFund()
        {
            mSGuildGoldLabel.text = Global.PowerToFormatString<UInt64>(Singleton<RoleGuildData>.Instance.SummaryData.BaseData.GuildPower);
        }

        /// <summary>
        /// Shows "current/max", where max is MemCount from LegionLevelConfig for the current level.
        /// For example, 12 members at a level configured for 30 gives "12/30".
        /// </summary>
        public void SetGuildMemberCount()
        {
            UInt32 lvl = Singleton<RoleBaseData>.Instance.ArmyLvl;
            UInt32 maxCount = Singleton<ConfigManager>.Instance.LegionLevelConfig.GetInfo(lvl).MemCount;
            UInt32 currCount = Singleton<RoleGuildData>.Instance.SummaryData.BaseData.MemberCount;
            mSGuildPeopleLabel.text = currCount + "/" + maxCount;
        }

        public void SetGuildInfo()
        {
            GuildBaseData baseData = Singleton<RoleGuildData>.Instance.SummaryData.BaseData;
            mSJoinTypeLabel.text = Global.GetGuildJoinType(baseData.JoinType);
            mSJoinConditionLabel.text = Global.GetGuildJoinCondition(baseData.ReqLvl, baseData.ReqPower);
            mSInsideNoticeLabel.text = Singleton<RoleGuildData>.Instance.SummaryData.InsideNotice;
        }

        /// <summary>
        /// Closes all popups, returns to the main window, shows the configured quit message with
        /// the guild name inserted, then empties every position group so a later open starts
        /// without old members.
        /// </summary>
        public void QuitGuildSuccess(String guildName)
        {
            Singleton<PopupManager>.Instance.HideAllPopup();
            Singleton<UIManager>.Instance.ShowUI(UIType.Main);

            SingleInfo info = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
            FlyTips.ShowSingle(String.Format(info.QuitGuildSuccess, guildName));

            for (int i = 0; i < mMemberRankTable.ItemList.Count; i++)
            {
                UIGuildMemberGridItem item = mMemberRankTable.ItemList[i];
                item.RemoveAllMember();
            }
        }

        /// <summary>
        /// Reply handler for the member-list request. The rebuild also collapses all groups.
        /// </summary>
        public void AskMemberListSuccess()
        {
            Singleton<PopupManager>.Instance.HidePopup(PopupType.Wait);
            mFirstCheckMember = false;
            FillMemberListData();
        }

        /// <summary>
        /// Must run before any re-tally: RefreshMemberInfo only adds and counts, so stale entries
        /// would otherwise inflate the headers.
        /// </summary>
        private void ResetMemberCount()
        {
            mR1MemberList.Clear();
            mR2MemberList.Clear();
            mR3MemberList.Clear();
            mR4MemberList.Clear();

            mR1OnlineCount = 0;
            mR2OnlineCount = 0;
            mR3OnlineCount = 0;
            mR4OnlineCount = 0;
        }

        /// <summary>
        /// Maps a position value to a table row in reverse. With mTotalMemberPos 4, position 3 maps
        /// to row 0 and position 0 to row 3. The position must be between 0 and mTotalMemberPos -
        /// 1, or the index falls outside the list.
        /// </summary>
        private UIGuildMemberGridItem GetMemberGridItem(int memberPos)
        {
            int index = mTotalMemberPos - 1 - memberPos;
            return mMemberRankTable.ItemList[index];
        }

        /// <summary>
        /// Full rebuild from RoleGuildData. It clears the tallies, creates up to mTotalMemberPos
        /// group items, hides them and sets up auto-centering with the scroll view and the table's
        /// vertical padding. Then it empties each group, places every member into its position's
        /// group while tallying, writes the headers and collapses all groups.
        /// </summary>
        private void FillMemberListData()
        {
            ResetMemberCount();

            mMemberRankTable.ExpandCreateItem(mTotalMemberPos);
            mMemberRankTable.HideAllItem();
            for (int i = 0; i < mTotalMemberPos; i++)
            {

                UIGuildMemberGridItem item = mMemberRankTable.ItemList[i];
                item.InitAutoCenterItem(mMemberRankTable.ScrollView, mMemberRankTable.Table.padding.y);
            }

            for (int i = 0; i < mMemberRankTable.ItemList.Count; i++)
            {
                UIGuildMemberGridItem gridItem = mMemberRankTable.ItemList[i];
                gridItem.RemoveAllMember();
            }

            List<GuildMemberData> memberList = Singleton<RoleGuildData>.Instance.GetMemberList();
            for (int i = 0; i < memberList.Count; i++)
            {
                GuildMemberData data = memberList[i];
                UIGuildMemberGridItem gridItem = GetMemberGridItem((int)data.Position);
                gridItem.AddMember(data);
                RefreshMemberInfo(data);
            }
            ReFillMemberGirdItemData();
            ShrinkAllMemberItem();
        }

        /// <summary>
        /// Writes each header with its position value, online count and member count. Row 0 gets
        /// value 3 and the R1 tallies, down to row 3 with value 0 and R4, matching
        /// GetMemberGridItem's reversed order. It needs at least four rows.
        /// </summary>
        private void ReFillMemberGirdItemData()
        {
            mMemberRankTable.ItemList[0].FillGridItemData(3, mR1OnlineCount, mR1MemberList.Count);
            mMemberRankTable.ItemList[1].FillGridItemData(2, mR2OnlineCount, mR2MemberList.Count);
            mMemberRankTable.ItemList[2].FillGridItemData(1, mR3OnlineCount, mR3MemberList.Count);
            mMemberRankTable.ItemList[3].FillGridItemData(0, mR4OnlineCount, mR4MemberList.Count);
        }

        /// <summary>
        /// Re-tallies every member from RoleGuildData. Callers clear the tallies first with
        /// ResetMemberCount, because already-listed members are skipped.
        /// </summary>
        private void RefreshMemberList()
        {
            List<GuildMemberData> memberList = Singleton<RoleGuildData>.Instance.GetMemberList();
            foreach (GuildMemberData data in memberList)
            {
                RefreshMemberInfo(data);
            }
        }

        /// <summary>
        /// Adds the member to its position's list and counts them if online, unless the list
        /// already contains them, so repeated calls do not double-count. Positions outside these
        /// four cases are ignored.
        /// </summary>
        private void RefreshMemberInfo(GuildMemberData memberData)
        {
            switch (memberData.Position)
            {
                case (int)EGuildPosition.Nightwish:
                    if (!mR4MemberList.Contains(memberData))
                    {
                        mR4MemberList.Add(memberData);
                        if (memberData.IsOnline)
                        {
                            ++mR4OnlineCount;
                        }
                    }
                    break;
                case (int)EGuildPosition.Treasurer:
                    if (!mR3MemberList.Contains(memberData))
                    {
                        mR3MemberList.Add(memberData);
                        if (memberData.IsOnline)
                        {
                            ++mR3OnlineCount;
                        }
                    }
                    break;
                case (int)EGuildPosition.Deputy:
                    if (!mR2MemberList.Contains(memberData))
                    {
                        mR2MemberList.Add(memberData);
                        if (memberData.IsOnline)
                        {
                            ++mR2OnlineCount;
                        }
                    }
                    break;
                case (int)EGuildPosition.Doyen:
                    if (!mR1MemberList.Contains(memberData))
                    {
                        mR1MemberList.Add(memberData);
                        if (memberData.IsOnline)
                        {
                            ++mR1OnlineCount;
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Only acts while the guild window is shown; otherwise the member flag makes the next open
        /// rebuild the list. The new member's tally is added on top of the existing counts before
        /// the headers are rewritten.
        /// </summary>
        public void AddNewMember(UInt64 roleID)
        {
            if (Singleton<UIManager>.Instance.IsShow(UIType.Guild))
            {
                GuildMemberData data = Singleton<RoleGuildData>.Instance.GetMemberData(roleID);
                UIGuildMemberGridItem item = GetMemberGridItem((int)data.Position);
                item.AddMember(data);
                RefreshMemberInfo(data);
                ReFillMemberGirdItemData();
            }
        }

        /// <summary>
        /// Stops at the first group that held the role. The counts are then rebuilt from
        /// RoleGuildData's full member list rather than decremented.
        /// </summary>
        public void RemoveMember(UInt64 roleID)
        {
            if (Singleton<UIManager>.Instance.IsShow(UIType.Guild))
            {
                for (int i = 0; i < mMemberRankTable.ItemList.Count; ++i)
                {
                    UIGuildMemberGridItem item = mMemberRankTable.ItemList[i];
                    if (item.RemoveMember(roleID))
                    {
                        ResetMemberCount();
                        RefreshMemberList();
                        ReFillMemberGirdItemData();
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Reply to a position rename. It hides the Wait popup and renames the header of the group
        /// for that position value.
        /// </summary>
        public void ChangePosName(int pos)
        {
            Singleton<PopupManager>.Instance.HidePopup(PopupType.Wait);
            UIGuildMemberGridItem gridItem = GetMemberGridItem(pos);
            gridItem.ChangePosName(pos);
        }

        /// <summary>
        /// The edit button is always made visible. It is disabled only when the player's own
        /// position is Nightwish or Treasurer.
        /// </summary>
        public void SetOwnPos()
        {
            if (Singleton<RoleGuildData>.Instance.GuildPos == (int)EGuildPosition.Nightwish || Singleton<RoleGuildData>.Instance.GuildPos == (int)EGuildPosition.Treasurer)
            {
                mSEditButton.isEnabled = false;
                BitUnity.SetActiveSelf(mSEditButton.gameObject, true);
            }
            else
            {
                mSEditButton.isEnabled = true;
                BitUnity.SetActiveSelf(mSEditButton.gameObject, true);
            }
        }

        /// <summary>
        /// Moves a member between groups by removing them from their old group and adding them to
        /// the group for their current position in RoleGuildData. Both inner calls check the
        /// window's visibility again.
        /// </summary>
        public void MemberPosChange(UInt64 id)
        {
            if (Singleton<UIManager>.Instance.IsShow(UIType.Guild))
            {
                RemoveMember(id);
                AddNewMember(id);
            }
        }

        private void PreCreateDonationItem(int maxCount)
        {
            UIItemPrefabInfo prefabInfo = Singleton<ConfigManager>.Instance.UIItemPrefabConfig.GetInfo();
            mDonationGridScript.InitItemPrefabPath(prefabInfo.GuildDonationItem);
            mDonationGridScript.ExpandCreateItem(maxCount);
        }

        /// <summary>
        /// Reply handler for the donation request.
        /// </summary>
        public void AskDonationListSuccess(List<GuildMemberData> donationList)
        {
            Singleton<PopupManager>.Instance.HidePopup(PopupType.Wait);
            mFirstCheckDonation = false;
            FillDonationData(donationList);
        }

        /// <summary>
        /// Sorts the list in place by WeekContribute from highest to lowest and writes 1-based
        /// rankings into each data object. Row 0 is the player's own row, which receives null if
        /// the player is absent. For example, contributions 50, 80 and 20 become 80, 50, 20 ranked
        /// 1 to 3, filling rows 1 to 3, so Count + 1 rows are needed.
        /// </summary>
        private void FillDonationData(List<GuildMemberData> donationList)
        {
            donationList.Sort(delegate(GuildMemberData x, GuildMemberData y) { return x.WeekContribute > y.WeekContribute ? -1 : 1; });
            GuildMemberData ownerData = null;
            for (int i = 0; i < donationList.Count; i++)
            {
                GuildMemberData data = donationList[i];
                data.Ranking = Convert.ToUInt32(i + 1);
                if (Singleton<RoleBaseData>.Instance.ID == data.ID)
                {
                    ownerData = data;
                }
            }
            mDonationGridScript.HideAllItem();
            int index = 0;
            UIGuildDonationItem item = mDonationGridScript.ItemList[index++];
            item.FillData(true, ownerData);
            for (int i = 0; i < donationList.Count; i++)
            {
                GuildMemberData data = donationList[i];
                UIGuildDonationItem gridItem = mDonationGridScript.ItemList[index++];
                gridItem.FillData(false, data);
            }
            mDonationGridScript.RepositionList();
            mDonationGridScript.ScrollToEdge(EListEdge.Top, 0.01f);
        }

        /// <summary>
        /// Reply handler for the applicant request.
        /// </summary>
        public void AskApplierListSuccess()
        {
            Singleton<PopupManager>.Instance.HidePopup(PopupType.Wait);
            mFirstCheckApply = false;
            FillApplierData();
        }

        /// <summary>
        /// Creates rows up to the applicant count, hides all of them, then fills the first Count
        /// rows in list order. The tips are recomputed afterwards from whichever rows are active.
        /// </summary>
        public void FillApplierData()
        {
            List<GuildApplierData> applyList = Singleton<RoleGuildData>.Instance.GetApplierList();
            mApplyGridScript.ExpandCreateItem(applyList.Count);
            mApplyGridScript.HideAllItem();
            for (int i = 0; i < applyList.Count; i++)
            {
                GuildApplierData data = applyList[i];
                UIGuildApplierItem item = mApplyGridScript.ItemList[i];
                item.FillData(data);
            }
            mApplyGridScript.RepositionList();
            SetApplyWidgetsState();
        }

        /// <summary>
        /// Clears the first active row with this role ID, then recounts the tips and repositions
        /// the grid. Inactive rows are skipped so pooled leftovers with old IDs are not matched.
        /// </summary>
        public void RemoveApplierItem(UInt64 id)
        {
            for (int i = 0; i < mApplyGridScript.ItemList.Count; i++)
            {
                UIGuildApplierItem item = mApplyGridScript.ItemList[i];
                if (BitUnity.GetActiveSelf(item.gameObject) && id == item.RoleID)
                {
                    item.Reset();
                    SetApplyWidgetsState();
                    mApplyGridScript.RepositionList();
                    break;
                }
            }
        }

        /// <summary>
        /// Reply to an accept or reject operation: hides the Wait popup and shows the configured
        /// success tip.
        /// </summary>
        public void OpApplyListSuccess()
        {
            Singleton<PopupManager>.Instance.HidePopup(PopupType.Wait);
            SingleInfo info = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
            FlyTips.ShowSingle(info.OpApplyListSuccess);
        }

        /// <summary>
        /// Counts active applicant rows. With 3 active, reject-all is enabled and the count label
        /// reads "3". With 0, reject-all is disabled and the no-applicant tip shows instead.
        /// </summary>
        private void SetApplyWidgetsState()
        {
            int applyCount = 0;
            for (int i = 0; i < mApplyGridScript.ItemList.Count; i++)
            {
                UIGuildApplierItem item = mApplyGridScript.ItemList[i];
                if (BitUnity.GetActiveSelf(item.gameObject))
                {
                    ++applyCount;
                }
            }
            if (applyCount > 0)
            {
                mAllRejectButton.isEnabled = true;
                BitUnity.SetActiveSelf(mNoApplyTipsLabel.gameObject, false);
                mApplyTipsCountLabel.text = applyCount.ToString();
                BitUnity.SetActiveSelf(mApplyTipsCountLabel.gameObject, true);
            }
            else
            {
                mAllRejectButton.isEnabled = false;
                BitUnity.SetActiveSelf(mNoApplyTipsLabel.gameObject, true);
                BitUnity.SetActiveSelf(mApplyTipsCountLabel.gameObject, false);
            }
        }

        /// <summary>
        /// Appends one page of the listing. The old next-page tips row is removed first so guild
        /// rows stay contiguous. A new tips row is added only when the page is full. For example,
        /// with ListSendCount 10, 10 results add a tips row for the next page, while 7 add none.
        /// </summary>
        public void AskLastGuildBack(List<GuildItemInfo> searchGuildList)
        {
            Singleton<PopupManager>.Instance.HidePopup(PopupType.Wait);
            SetSearchTipsVisible(false);
            RemoveGuildTipsItem();
            foreach (GuildItemInfo info in searchGuildList)
            {
                Global.AddGuildListItem(mGuildItemList, mGuildListGrid, false, 0, info);
            }
            UInt32 maxCount = Singleton<ConfigManager>.Instance.LegionFormulaConfig.GetInfo().ListSendCount;
            bool hasNextPage = searchGuildList.Count < maxCount ? false : true;
            if (hasNextPage)
            {
                AddLastGuildTipsItem();
            }
            else
            {
                RemoveGuildTipsItem();
            }
        }

        /// <summary>
        /// Replaces the whole list, including the own-guild row, with unpaged search results. The
        /// no-result tip shows only for an empty result. Setting mGuildIsSearch lets the next
        /// AskGuildList restore the normal list.
        /// </summary>
        public void SearchGuildSuccess(List<GuildItemInfo> searchGuildList)
        {
            mGuildIsSearch = true;
            ClearGuildListItem();
            bool noResult = searchGuildList.Count > 0 ? false : true;
            SetSearchTipsVisible(noResult);
            foreach (GuildItemInfo info in searchGuildList)
            {
                Global.AddGuildListItem(mGuildItemList, mGuildListGrid, false, 0, info);
            }
        }

        /// <summary>
        /// Instantiates the list-row prefab under the grid and runs its setup in the order
        /// CheckWidgets, Init, BindingEvent, Reset before filling it with the player's own guild.
        /// The grid is flagged to reposition on its next update.
        /// </summary>
        private void AddOwnGuildItem()
        {
            UIItemPrefabInfo prefabInfo = Singleton<ConfigManager>.Instance.UIItemPrefabConfig.GetInfo();
            GameObject go = NGUITools.AddChild(mGuildListGrid.gameObject, Common.ResourcesManager.LoadPrefab(prefabInfo.GuildListItem)) as GameObject;
            UIGuildListItem item = go.GetComponent<UIGuildListItem>();
            item.CheckWidgets();
            item.Init();
            item.BindingEvent();
            item.Reset();
            item.FillOwnGuildData();
            mGuildItemList.Add(item);
            mGuildListGrid.repositionNow = true;
        }

        /// <summary>
        /// The tips row stores the page it will request, and mPageNum then moves past it.
        /// </summary>
        private void AddLastGuildTipsItem()
        {
            Global.AddGuildListItem(mGuildItemList, mGuildListGrid, true, mPageNum++, null);
        }

        /// <summary>
        /// Only the last row is checked. Because the index must be above 0, the own-guild row at
        /// index 0 is never removed, and PageNum above 0 identifies a tips row, since guild rows
        /// are added with page 0.
        /// </summary>
        private void RemoveGuildTipsItem()
        {
            int index = mGuildItemList.Count - 1;
            if (index > 0)
            {
                UIGuildListItem item = mGuildItemList[index];
                if (item.PageNum > 0)
                {
                    GameObject.Destroy(item.gameObject);
                    mGuildItemList.Remove(item);
                }
            }
        }

        /// <summary>
        /// Destroys every row's object, empties the list and restarts paging at page 0.
        /// </summary>
        public void ClearGuildListItem()
        {
            foreach (UIGuildListItem item in mGuildItemList)
            {
                GameObject.Destroy(item.gameObject);
            }
            mGuildItemList.Clear();
            mPageNum = 0;
        }

        private void SetSearchTipsVisible(bool flag)
        {
            BitUnity.SetActiveSelf(mSearchTipsLabel.gameObject, flag);
        }

        /// <summary>
        /// Returns to the main window only if the guild window is open; the forced-leave tip is
        /// shown either way.
        /// </summary>
        public void ForcedLeaveGuild()
        {
            if (Singleton<UIManager>.Instance.IsShow(UIType.Guild))
            {
                Singleton<PopupManager>.Instance.HideAllPopup();
                Singleton<UIManager>.Instance.ShowUI(UIType.Main);
            }
            SingleInfo info = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
            FlyTips.ShowSingle(info.ForcedLeaveGuildTips);
        }

        /// <summary>
        /// Reply handler for science: caches the result, fills the science window, then opens it.
        /// </summary>
        public void AskScienceSuccess()
        {
            Singleton<PopupManager>.Instance.HidePopup(PopupType.Wait);
            mFirstCheckScience = false;
            Singleton<UIManager>.Instance.GuildScienceUI.FillData();
            Singleton<UIManager>.Instance.ShowUI(UIType.GuildScience);
        }

        /// <summary>
        /// The first entry fetches science data and opens the window from AskScienceSuccess. Later
        /// entries open the cached window directly.
        /// </summary>
        public void EnterGuildScience()
        {
            if (mFirstCheckScience)
            {
                Singleton<PopupManager>.Instance.ShowPopup(PopupType.Wait);
                Singleton<NetworkClient>.Instance.SendMsgGetLegionScieneInfos();
            }
            else
            {
                Singleton<UIManager>.Instance.ShowUI(UIType.GuildScience);
            }
        }

        /// <summary>
        /// Updates the summary ranking label and the listing row whose GuildID equals the player's
        /// ArmyID, stopping at the first match.
        /// </summary>
        public void GuildRankingChange()
        {
            UInt32 ranking = Singleton<RoleGuildData>.Instance.SummaryData.BaseData.Ranking;
            SetGuildRanking(ranking);
            foreach (UIGuildListItem item in mGuildItemList)
            {
                if (Singleton<RoleBaseData>.Instance.ArmyID == item.GuildID)
                {
                    item.SetRanking(ranking);
                    break;
                }
            }
        }
    }
}
