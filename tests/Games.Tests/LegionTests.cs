/*
 * Drives the legion screens end to end against a booted client. Each test calls Game.Boot, pushes
 * server messages with Game.Push, and clicks and types into the UI by scene path or by component.
 * It then checks the widgets and the client messages recorded after a mark taken from
 * Game.SentCount. The helpers build shared starting states: HallBuilt builds the hall, Leave drops
 * any membership, OpenOwnLegion opens legion 900 with a two-member roster, and OpenShop and
 * OpenDepot open those screens on top of it. A mark must be taken before the action whose request
 * is then looked up.
 */
using System;
using System.Linq;
using Data;
using packet;
using UILogic;
using UnityEngine;
using Xunit;

namespace Games.Tests
{
	/// <summary>
	/// The facts read and change the client's singletons (UIManager, PopupManager, RoleBaseData and
	/// the legion data), so each one starts from Game.Boot and most end with Leave to put
	/// membership back.
	/// </summary>
	public class LegionTests
	{
		/// <summary>
		/// Scene path prefixes for the create-legion screen and the legion-check popup. The (Clone)
		/// suffix is the name Unity gives an instantiated prefab, and each test appends a child
		/// name to reach one widget.
		/// </summary>
		const string Create = "UI Root/UIManager/UICreateGuild(Clone)/";
		const string Check = "UI Root/PopupManager/PopupCheckGuild(Clone)/";

		/// <summary>
		/// Names, manifestos and notices travel in the messages as UTF-8 bytes;
		/// Common.ConvertEx.UTF8ToStr turns sent bytes back into text for the asserts.
		/// </summary>
		static byte[] Utf8(string s) { return Common.ConvertEx.StrToUTF8(s); }

		/// <summary>
		/// GameObject.Find returns null for a path that is missing or inactive, so a wrong path
		/// fails here with a null reference rather than with an assertion.
		/// </summary>
		static string Text(string path) { return GameObject.Find(path).GetComponent<UILabel>().text; }

		/// <summary>The text of the newest fly tip.</summary>
		static string LastTip()
		{
			// The newest tip is taken to be the last child of the fly-tips sprite's transform, so
			// the check must come straight after the action that should raise it.
			Transform tips = PopupManager.Instance.SimpleFlyTipsPopup.mFullScreenSprite.transform;
			return tips.GetChild(tips.childCount - 1).GetComponent<UIFlyTipsItem>().mTipsLabel.text;
		}

		/// <summary>The base snapshot with the legion hall (cell 14) built, as the server sends it.</summary>
		static void HallBuilt()
		{
			// The snapshot lists only this one building; the tests then open the hall with
			// Global.ShowBuildingUI(EBuildingIndex.ArmyGroup).
			Game.Push(Game.Buildings(new SCRoleBuildsInfo.Build { Index = 14, BuildID = 1201 }));
		}

		/// <summary>Out of any legion, as the server tells a role that left.</summary>
		static void Leave()
		{
			// Pushes SCLeaveLegion only while the role is in a legion, so Leave can be called at
			// both ends of a test and sends nothing when there is no legion.
			if (RoleBaseData.Instance.AlreadyJoinGuild)
				Game.Push(new SCLeaveLegion());
		}

		[Fact]
		public void FindApplyAndCreateALegion()
		{
			Game.Boot();
			HallBuilt();
			Leave();
			// The mark is taken after setup, so Game.Sent<T>(since) looks only at messages caused
			// by what follows; the same pattern repeats before each action whose request is
			// checked.
			int since = Game.SentCount;
			Global.ShowBuildingUI(EBuildingIndex.ArmyGroup);
			// Opening the hall while in no legion asks for the legion list from index 0.
			Assert.Equal(0u, Game.Sent<CSGetLegionList>(since).Idx);
			SCGetLegionListBack list = new SCGetLegionListBack { Code = SCGetLegionListBack.ErrorCode.Success };
			// One legion with 12 members. The row is expected to read 12/30, and the 30 is not in
			// this message.
			list.LegionList.Add(new PBLegionInfo { ID = 77, Ranking = 5, Name = Utf8("Iron"), MemCount = 12, Fight = 3000, Level = 1 });
			Game.Push(list);
			Assert.True(UIManager.Instance.IsShow(UIType.CreateGuild));
			// Path of the first row, the prefab clone under the list grid.
			const string item = Create + "mGuildListGrid/UIGuildListItem(Clone)/";
			Assert.Equal("Iron", Text(item + "mGuildNameLabel"));
			Assert.Equal("12/30", Text(item + "mMemberCountLabel"));

			// Look at the legion, then apply: it needs the leader's approval.
			since = Game.SentCount;
			// The check button sends CSSeeLegionInfo with the row's legion ID 77. The reply fills
			// the check popup, and EnterApply means that joining waits for approval.
			Game.Click(item + "mCheckButton");
			Assert.Equal(77ul, Game.Sent<CSSeeLegionInfo>(since).ID);
			Game.Push(new SCSeeLegionInfoBack { ID = 77, LegionName = Utf8("Iron"), LeaderName = Utf8("Boss"), Ranking = 5, Level = 1, MemCount = 12, EnterType = PBEnterType.EnterApply, NeedLvl = 3, Manifesto = Utf8("Roll out") });
			Assert.Equal("Boss", Text(Check + "mDoyenNameLabel"));
			Assert.Equal("12/30", Text(Check + "mGuildPeoplesLabel"));
			since = Game.SentCount;
			Game.Click(Check + "mApplyJoinButton");
			Assert.Equal(77ul, Game.Sent<CSJoinLegion>(since).ID);
			// A Wait reply is expected to raise a tip made of the key and the legion name, to
			// record 77 as a pending application, and to switch the row to its wait button.
			Game.Push(new SCJoinLegionBack { Code = SCJoinLegionBack.ErrorCode.Wait, ID = 77 });
			Assert.Equal("ApplyWaitTips Iron", LastTip());
			Assert.True(RoleApplyGuildData.Instance.IsApplyJoinGuild(77));
			Assert.True(GameObject.Find(item + "mApplyWaitButton").activeSelf);

			// Search the list by name.
			const string Search = "UI Root/PopupManager/PopupSearchGuild(Clone)/";
			// The search popup sends the typed name as UTF-8 in CSQueryLegions.Key.
			Game.Click(Create + "mSearchButton");
			Game.Type(Search + "mSearchNameInput", "Iron");
			since = Game.SentCount;
			Game.Click(Search + "mSearchButton");
			Assert.Equal("Iron", Common.ConvertEx.UTF8ToStr(Game.Sent<CSQueryLegions>(since).Key));

			// Found an own legion, paid with gold, joined on approval.
			Game.Push(new SCGoldChange { Gold = 100 });
			Game.Type(Create + "mGuildNameInput", "Steel Wolves");
			Game.Type(Create + "mManifestoInput", "Roll out");
			// The need-accept toggle makes the request carry EnterApply, and the cost toggle
			// selects ConsumeGold; both show up in the sent CSCreateLegion.
			Game.Click(Create + "mNeedAcceptToggle");
			Game.Click(Create + "mCostGoldToggle");
			since = Game.SentCount;
			Game.Click(Create + "mCreateGuildButton");
			CSCreateLegion create = Game.Sent<CSCreateLegion>(since);
			Assert.Equal("Steel Wolves", Common.ConvertEx.UTF8ToStr(create.Name));
			Assert.Equal("Roll out", Common.ConvertEx.UTF8ToStr(create.Manifesto));
			Assert.Equal(CSCreateLegion.ConsumeType.ConsumeGold, create.CType);
			Assert.Equal(PBEnterType.EnterApply, create.EnterType);
			// Success alone does not put the role in a legion; the SCEnterLegion for 900 does
			// that. After both, the create screen is closed, the army name is set and the pending
			// application to 77 is gone.
			Game.Push(new SCCreateLegionBack { Code = SCCreateLegionBack.ErrorCode.Success });
			Game.Push(new SCEnterLegion { ID = 900, Level = 1, Name = Utf8("Steel Wolves") });
			Assert.Equal("CreateGuildSuccess", LastTip());
			Assert.False(UIManager.Instance.IsShow(UIType.CreateGuild));
			Assert.Equal("Steel Wolves", RoleBaseData.Instance.ArmyName);
			Assert.False(RoleApplyGuildData.Instance.IsApplyJoinGuild(77));
			// Leaves legion 900 so the role ends outside a legion.
			Leave();
		}

		/// <summary>
		/// Prefixes for the legion hall screen and for the two-button popup used to confirm
		/// quitting and kicking.
		/// </summary>
		const string Guild = "UI Root/UIManager/UIGuild(Clone)/";
		const string Tips = "UI Root/PopupManager/PopupTwoButtonTips(Clone)/";

		/// <summary>The player is in legion 900 and opens its hall; the server answers with the summary and the roster.</summary>
		static void OpenOwnLegion(PBLegionPos pos, uint memCnt)
		{
			// Order matters: the hall must exist and any old legion must be left before
			// SCEnterLegion puts the role in legion 900. Only then does opening the hall show the
			// own-legion screen rather than the list from the first test.
			HallBuilt();
			Leave();
			Game.Push(new SCEnterLegion { ID = 900, Level = 1, Name = Utf8("Steel Wolves") });
			int since = Game.SentCount;
			Global.ShowBuildingUI(EBuildingIndex.ArmyGroup);
			// The results are unused; the two lookups are there to require that opening the own
			// hall asked for both the summary and the member list.
			Game.Sent<CSSeeSelfLegion>(since);
			Game.Sent<CSGetLegionMems>(since);
			// memCnt and pos come from the caller. With memCnt 2 the header reads 2/30, and pos is
			// the post the role holds, which decides what the screens allow, as the PostR1 and
			// PostR4 tests show.
			SCSeeSelfLegionBack self = new SCSeeSelfLegionBack { Fight = 12000, Pos = pos, Base = new SCSeeSelfLegionBack.LegionBase { LegionName = Utf8("Steel Wolves"), LeaderName = Utf8("Tester"), Ranking = 4, Level = 1, MemCnt = memCnt, EnterType = PBEnterType.EnterAll, Manifesto = Utf8(""), Notice = Utf8("Meet at noon") } };
			Game.Push(self);
			SCGetLegionMemsBack mems = new SCGetLegionMemsBack();
			// The role's own row uses RoleBaseData.Instance.ID, so the client can find itself in
			// the roster. The second member, 20002 Rookie at PostR4, is the one the promote and
			// kick steps act on.
			mems.MemList.Add(new PBMemberInfo { ID = RoleBaseData.Instance.ID, Name = Utf8("Tester"), Level = 5, Fight = 9000, Pos = pos, Online = true, Signature = Utf8("") });
			mems.MemList.Add(new PBMemberInfo { ID = 20002, Name = Utf8("Rookie"), Level = 2, Fight = 3000, Pos = PBLegionPos.PostR4, Online = true, Signature = Utf8("hi") });
			Game.Push(mems);
		}

		/// <summary>Types the confirmation word into the two-button tips popup and confirms.</summary>
		static void Confirm(string word)
		{
			// The tests show that typing ok here is accepted and typing yes is refused.
			Game.Type(Tips + "mTextInput", word);
			Game.Click(Tips + "mComfirmButton");
		}

		[Fact]
		public void RunTheLegionAndKickAMember()
		{
			Game.Boot();
			OpenOwnLegion(PBLegionPos.PostR1, 2);
			Assert.True(UIManager.Instance.IsShow(UIType.Guild));
			Assert.Equal("Steel Wolves", Text(Guild + "mSGuildNameLabel"));
			Assert.Equal("2/30", Text(Guild + "mSGuildPeopleLabel"));
			Assert.Equal("Meet at noon", Text(Guild + "mSInsideNoticeLabel"));

			// Finds Rookie's roster card by role ID among all live UIGuildMemberInfoItem objects;
			// First throws if no card was built for 20002.
			UIGuildMemberInfoItem rookie = UnityEngine.Object.FindObjectsOfType(typeof(UIGuildMemberInfoItem)).Cast<UIGuildMemberInfoItem>().First(i => i.RoleId == 20002);
			Assert.Equal("Lv.2", rookie.mLvLabel.text);

			// Promote: the leader picks the leader's post, then thinks better of it and picks R3.
			Game.Click(rookie);
			// The post popup opens with toggle 4 on, matching Rookie's PostR4. Clicking toggle 1
			// and then toggle 3 leaves R3 chosen, so the request carries PostR3 and not the
			// leader's post.
			Game.Click(PopupManager.Instance.MemberSetPopup.mPromoteButton);
			PopupChangeMemberPos pos = PopupManager.Instance.ChangeMemberPosPopup;
			Assert.True(pos.mToggle4.value);
			Game.Click(pos.mToggle1);
			Game.Click(pos.mToggle3);
			int since = Game.SentCount;
			Game.Click(pos.mConfirmButton);
			CSLegionPostSet post = Game.Sent<CSLegionPostSet>(since);
			// The tuple compares the role and the post in one assertion.
			Assert.Equal((20002ul, PBLegionPos.PostR3), (post.RoleID, post.Post));
			Game.Push(new SCLegionPostSetBack { Code = SCLegionPostSetBack.ErrorCode.Success });
			Assert.False(PopupManager.Instance.IsShow(PopupType.ChangeMemberPos));

			// Clicking the card again reopens the member popup. At PostR1 its kick button is
			// enabled.
			Game.Click(rookie);
			Assert.True(PopupManager.Instance.IsShow(PopupType.MemberSet));
			Assert.True(PopupManager.Instance.MemberSetPopup.mKickOutGuildButton.isEnabled);
			Game.Click(PopupManager.Instance.MemberSetPopup.mKickOutGuildButton);
			// The warning text is the key followed by the member's name.
			Assert.Equal("KickOutGuildTips Rookie", PopupManager.Instance.TwoButtonTipsPopup.mWarningTipsLabel.text);
			since = Game.SentCount;
			// Confirming with ok sends CSLegionKick for 20002, and the Success reply closes the
			// member popup.
			Confirm("ok");
			Assert.Equal(20002ul, Game.Sent<CSLegionKick>(since).ID);
			Game.Push(new SCLegionKickBack { Code = SCLegionKickBack.ErrorCode.Success });
			Assert.False(PopupManager.Instance.IsShow(PopupType.MemberSet));
			Game.Click(UIManager.Instance.GuildUI.mCloseButton);
			Leave();
		}

		[Fact]
		public void TheLeaderEditsTheLegionInfo()
		{
			Game.Boot();
			OpenOwnLegion(PBLegionPos.PostR1, 2);
			const string Edit = "UI Root/PopupManager/PopupEditGuild(Clone)/";
			Game.Click(Guild + "mSEditButton");
			Assert.True(PopupManager.Instance.IsShow(PopupType.EditGuild));
			Game.Type(Edit + "mManifestoInput", "Roll out");
			Game.Type(Edit + "mInsideNoticeInput", "Train at eight");
			// The level toggle enables the level field, so 5 goes into NeedLvl. The fight
			// requirement is left alone and is sent as 0. The accept toggle flips the EnterAll set
			// by OpenOwnLegion to EnterApply.
			Game.Click(Edit + "mReqLvlToggle");
			Game.Type(Edit + "mReqLvlInput", "5");
			Game.Click(Edit + "mNeedAcceptToggle");
			int since = Game.SentCount;
			Game.Click(Edit + "mSaveButton");
			CSLegionInfoSet set = Game.Sent<CSLegionInfoSet>(since);
			Assert.Equal(("Roll out", "Train at eight"), (Common.ConvertEx.UTF8ToStr(set.Manifesto), Common.ConvertEx.UTF8ToStr(set.Notice)));
			Assert.Equal((PBEnterType.EnterApply, 5u, 0u), (set.EnterType, set.NeedLvl, set.NeedFight));
			// Success closes the editor, and the hall's notice label takes the new text without a
			// fresh SCSeeSelfLegionBack.
			Game.Push(new SCLegionInfoSetBack { Code = SCLegionInfoSetBack.ErrorCode.Success });
			Assert.False(PopupManager.Instance.IsShow(PopupType.EditGuild));
			Assert.Equal("Train at eight", Text(Guild + "mSInsideNoticeLabel"));
			// Opens the member popup on the role's own card, found by RoleBaseData.Instance.ID,
			// where the signature can be edited.
			Game.Click(UnityEngine.Object.FindObjectsOfType(typeof(UIGuildMemberInfoItem)).Cast<UIGuildMemberInfoItem>().First(i => i.RoleId == RoleBaseData.Instance.ID));
			Game.Type("UI Root/PopupManager/PopupMemberSet(Clone)/mSignatureCollider", "Hold the line");   // the leader's own card
			Game.Click(PopupManager.Instance.MemberSetPopup.mSaveEditButton);
			// since is still the mark from before the save, so the search also spans the
			// CSLegionInfoSet. The lookup asks for CSLegionSetSignature by type.
			Assert.Equal("Hold the line", Common.ConvertEx.UTF8ToStr(Game.Sent<CSLegionSetSignature>(since).Signature));
			Game.Click(UIManager.Instance.GuildUI.mCloseButton);
			Leave();
		}

		[Fact]
		public void LeavingNeedsTheWordOkAndTheLeaderLeavesLast()
		{
			Game.Boot();
			OpenOwnLegion(PBLegionPos.PostR1, 2);
			// At PostR1 the quit button only raises the DoyenQuitGuildTips tip.
			Game.Click(Guild + "mSQuitGuildButton");
			Assert.Equal("DoyenQuitGuildTips", LastTip());

			// OpenOwnLegion runs again, now at PostR4. Its Leave call pushes SCLeaveLegion first
			// because the role is still in 900, and then the role re-enters 900.
			OpenOwnLegion(PBLegionPos.PostR4, 2);
			Game.Click(Guild + "mSQuitGuildButton");
			Assert.Equal("QuitGuildTips", PopupManager.Instance.TwoButtonTipsPopup.mWarningTipsLabel.text);
			int since = Game.SentCount;
			// Any word but ok is refused with the InputErrorTips tip, wrapped in the label's
			// [ff0000]…[-] colour markup.
			Confirm("yes");
			Assert.Equal("[ff0000]InputErrorTips[-]", LastTip());
			Confirm("ok");
			Game.Sent<CSOutLegion>(since);
			// A DataErr reply keeps the role in legion 900. Only the Success reply after it raises
			// the left tip with the legion name, clears membership and closes the hall, so this
			// test needs no closing Leave.
			Game.Push(new SCOutLegionBack { Code = SCOutLegionBack.ErrorCode.DataErr });
			Assert.Equal(900ul, RoleBaseData.Instance.ArmyID);
			Game.Push(new SCOutLegionBack { Code = SCOutLegionBack.ErrorCode.Success });
			Assert.Equal("You left Steel Wolves", LastTip());
			Assert.False(RoleBaseData.Instance.AlreadyJoinGuild);
			Assert.False(UIManager.Instance.IsShow(UIType.Guild));
		}

		[Fact]
		public void DonateIronToALegionScience()
		{
			Game.Boot();
			OpenOwnLegion(PBLegionPos.PostR4, 2);
			int since = Game.SentCount;
			Game.Click(Guild + "mEnterScienceButton");
			// The reply holds one science, ID 1 at level 0 with 20 exp, and a daily iron donation
			// count of 1.
			Game.Sent<CSGetLegionScieneInfos>(since);
			SCGetLegionScieneInfosBack infos = new SCGetLegionScieneInfosBack { Donation = new SCGetLegionScieneInfosBack.DonationInfo { IronCnt = 1 } };
			infos.ScieneList.Add(new SCGetLegionScieneInfosBack.ScieneInfo { ID = 1, Level = 0, Exp = 20 });
			Game.Push(infos);
			Assert.True(UIManager.Instance.IsShow(UIType.GuildScience));

			// Takes the item under [1] from the science list; the sent ScieneID of 1 ties it to
			// the science in the reply. Its donate button 1 opens the donate popup for iron.
			UIGuildScienceItem science = UIManager.Instance.GuildScienceUI.GetScienceItemList()[1];
			Game.Click(science.mDonateButtonAry[1]);
			PopupDonate donate = PopupManager.Instance.DonatePopup;
			Assert.True(PopupManager.Instance.IsShow(PopupType.Donate));
			// The label shows the key, the resource, today's count 1 and a limit of 3; the 3 is
			// not in the reply.
			Assert.Equal("DayDonateCount Iron 1 3", donate.mDayDonateCountLabel.text);
			since = Game.SentCount;
			// Donate button 0 donates the resource and button 1 donates gold. Both requests go out
			// before any reply arrives.
			Game.Click(donate.mDonateButtonAry[0]);
			CSScieneDonation sent = Game.Sent<CSScieneDonation>(since);
			Assert.Equal(1u, sent.ScieneID);
			Assert.Equal(PBDonationType.DonationResource, sent.DonationType);
			Assert.Equal(PBResType.ResTypeIron, sent.ResType);
			Assert.True(donate.mDonateButtonAry[1].isEnabled);               // gold donation is open at VIP 0
			since = Game.SentCount;
			Game.Click(donate.mDonateButtonAry[1]);
			Assert.Equal(PBDonationType.DonationGold, Game.Sent<CSScieneDonation>(since).DonationType);
			// A Success reply sets the count from DonationCnt, so 1 becomes 2. A MaxCnt reply
			// carrying 3 is expected to leave the stored count at 2.
			Game.Push(new SCDonationBack { Code = SCDonationBack.ErrorCode.Success, ResType = PBResType.ResTypeIron, DonationCnt = 2 });
			Assert.Equal("DayDonateCount Iron 2 3", donate.mDayDonateCountLabel.text);
			Game.Push(new SCDonationBack { Code = SCDonationBack.ErrorCode.MaxCnt, ResType = PBResType.ResTypeIron, DonationCnt = 3 });
			Assert.Equal(2u, RoleGuildScienceData.Instance.GetResDonateCount(3));
			Game.Click(donate.mCloseButton);
			Leave();
		}

		/// <summary>
		/// Unix seconds in UTC, the unit the tests use for JoinTime. Now - 2 * 86400 is two days
		/// ago and Now - 3600 is one hour ago.
		/// </summary>
		static long Now { get { return DateTimeOffset.UtcNow.ToUnixTimeSeconds(); } }

		static UIGuildShopItem ShopItem(uint idx)
		{
			// Limited to rows active in the hierarchy, so inactive rows with the same index are
			// passed over.
			return UnityEngine.Object.FindObjectsOfType(typeof(UIGuildShopItem)).Cast<UIGuildShopItem>().First(i => i.Index == idx && i.gameObject.activeInHierarchy);
		}

		/// <summary>Opens the legion shop: the player has 120 donation points, joined at 'joinTime', and bought item 1 once unless not 'bought'.</summary>
		static void OpenShop(long joinTime, bool bought = true)
		{
			// Opens at PostR4 with two members. The shop button must ask for
			// CSGetLegionShopMemInfo before the reply is pushed.
			OpenOwnLegion(PBLegionPos.PostR4, 2);
			int since = Game.SentCount;
			Game.Click(Guild + "mEnterShopButton");
			Game.Sent<CSGetLegionShopMemInfo>(since);
			SCGetLegionShopMemInfoBack info = new SCGetLegionShopMemInfoBack { Donation = 120, JoinTime = joinTime };
			// One entry for index 1 in Buys is expected to show as one purchase of item 1, which
			// gives (1/3) below.
			if (bought)
				info.Buys.Add(1);
			Game.Push(info);
		}

		[Fact]
		public void BuyFromTheLegionShop()
		{
			Game.Boot();
			OpenShop(Now - 2 * 86400);
			Assert.True(UIManager.Instance.IsShow(UIType.GuildShop));
			Assert.Equal("120", UIManager.Instance.GuildShopUI.mMyDonationLabel.text);
			UIGuildShopItem item = ShopItem(1);
			// (1/3) comes from the single Buys entry. The price 50 is not sent by the server.
			Assert.Equal("(1/3)", item.mCountLabel.text);
			Assert.Equal("50", item.mReqDonationLabel.text);
			int since = Game.SentCount;
			Game.Click(item.mExchangeButton);
			Assert.Equal(1u, Game.Sent<CSBuyLegionShopItem>(since).Idx);
			// The reply carries the new balance 70, that is 120 minus the price 50, and the count
			// moves from 1 to 2 of 3.
			Game.Push(new SCBuyLegionShopItemBack { Code = SCBuyLegionShopItemBack.ErrorCode.Success, Donation = 70 });
			Assert.Equal("(2/3)", item.mCountLabel.text);
			Assert.Equal("70", UIManager.Instance.GuildShopUI.mMyDonationLabel.text);

			// The gem tab lists the gems the server offers, with what the player bought of each.
			since = Game.SentCount;
			// The gem tab sends its own request. Each row shows its Cnt over a limit that is not
			// in the reply, so idx 1 reads 0/2 and idx 2 reads 1/1.
			Game.Click(UIManager.Instance.GuildShopUI.mGemToggle);
			Game.Sent<CSGetLegionGemInfo>(since);
			SCGetLegionGemInfoBack gems = new SCGetLegionGemInfoBack { Code = SCGetLegionGemInfoBack.ErrorCode.Success, Donation = 70 };
			gems.Items.Add(new SCGetLegionGemInfoBack.ItemParam { Idx = 1, Cnt = 0 });
			gems.Items.Add(new SCGetLegionGemInfoBack.ItemParam { Idx = 2, Cnt = 1 });
			Game.Push(gems);
			UIGuildShopItem[] gemRows = UIManager.Instance.GuildShopUI.mGemGrid.GetComponentsInChildren<UIGuildShopItem>();
			Assert.Equal(new[] { "Speed-up 5 min x5 (0/2)", "Tank x5 (1/1)" }, gemRows.Select(r => r.mNameLabel.text + " " + r.mCountLabel.text));
			Game.Click(UIManager.Instance.GuildShopUI.mCloseButton);

			// Reopened, the server lists no buys: item 1 shows none bought again.
			OpenShop(Now - 2 * 86400, false);
			Assert.Equal("(0/3)", ShopItem(1).mCountLabel.text);
			Game.Click(UIManager.Instance.GuildShopUI.mCloseButton);
			Leave();
		}

		[Fact]
		public void ShopWantsADayInTheLegionEnoughDonationAndTheLegionLevel()
		{
			Game.Boot();
			// Joined one hour ago: the exchange is refused with JoinGuildTimeNotEnoughTips.
			OpenShop(Now - 3600);
			int since = Game.SentCount;
			Game.Click(ShopItem(1).mExchangeButton);
			Assert.Equal("JoinGuildTimeNotEnoughTips", LastTip());

			// OpenShop runs again, which also re-enters legion 900 at level 1. Item 2's price of
			// 500 is above the 120 points and shows in red, and at level 1 its button is off and a
			// lock tip shows.
			OpenShop(Now - 2 * 86400);
			UIGuildShopItem dear = ShopItem(2);
			Assert.Equal("[ff0000]500", dear.mReqDonationLabel.text);
			Assert.False(dear.mExchangeButton.isEnabled);
			Assert.True(dear.mLockTipsLabel.gameObject.activeSelf);
			// A level broadcast to 2 enables the button in place, but the click still fails on
			// points, 120 against 500, with ExchangeNotEnoughTips.
			Game.Push(new SCBroLegionLvlChange { Lvl = 2 });
			Assert.True(dear.mExchangeButton.isEnabled);
			Game.Click(dear.mExchangeButton);
			Assert.Equal("ExchangeNotEnoughTips", LastTip());
			// Both refused exchanges must leave no CSBuyLegionShopItem among the messages received
			// since the mark.
			Game.Sent<CSGetLegionShopMemInfo>(since);
			// The list is enumerated while holding a lock on the list itself, so Skip reads it
			// while any other holder of that lock waits.
			lock (Game.Server.Received)
				Assert.DoesNotContain(Game.Server.Received.Skip(since), m => m.Key == "CSBuyLegionShopItem");
			Game.Click(UIManager.Instance.GuildShopUI.mCloseButton);
			Leave();
		}

		/// <summary>Opens the depot from the hall; the client asks for its contents only on the first opening of a session, then the server's reply (or broadcast) refills it.</summary>
		static void OpenDepot(SCGetLegionStoreInfoBack store)
		{
			// Read before the click, because the client asks for the contents only on the first
			// opening. A later opening skips the lookup and relies on the pushed store alone.
			bool first = UIManager.Instance.GuildDepotUI.FirstAskDepotInfo;
			int since = Game.SentCount;
			Game.Click(Guild + "mEnterDepotButton");
			if (first)
				Game.Sent<CSGetLegionStoreInfo>(since);
			// The store is pushed either way, standing for the reply or for a broadcast refill.
			Game.Push(store);
		}

		[Fact]
		public void AskTheLegionDepotForGoods()
		{
			Game.Boot();
			OpenOwnLegion(PBLegionPos.PostR4, 2);
			// The depot holds 10 of item 1 and 500 gold. The gold entry has ID 0 and sits in the
			// first other-goods slot.
			SCGetLegionStoreInfoBack store = new SCGetLegionStoreInfoBack { Code = SCGetLegionStoreInfoBack.ErrorCode.Success };
			store.Items.Add(new SCGetLegionStoreInfoBack.StoreItemParam { Type = PBLegionStoreItemType.ItemType, ID = 1, Count = 10 });
			store.Items.Add(new SCGetLegionStoreInfoBack.StoreItemParam { Type = PBLegionStoreItemType.GoldType, ID = 0, Count = 500 });
			OpenDepot(store);
			Assert.True(UIManager.Instance.IsShow(UIType.GuildDepot));

			// The gold slot asks for gold, as the goods rows do.
			Game.Click(UIManager.Instance.GuildDepotUI.OtherGoodsItemArray[0].GoodsScript.IconSprite);
			Assert.True(PopupManager.Instance.IsShow(PopupType.OpGuildGoods));
			Assert.False(PopupManager.Instance.IsShow(PopupType.ItemsInfo));

			// A plain member asks for goods; the count typed is held to what the depot has.
			UIGuildDepotGoodsItem goods = UnityEngine.Object.FindObjectsOfType(typeof(UIGuildDepotGoodsItem)).Cast<UIGuildDepotGoodsItem>().First(i => i.GoodsID == 1);
			Game.Click(goods.GoodsScript.IconSprite);
			PopupOpGuildGoods op = PopupManager.Instance.OpGuildGoodsPopup;
			// At PostR4 the popup offers the apply action.
			Assert.Equal("ApplyStr", op.OpNameLabel.text);
			// 25 is typed against the 10 held. The count label shows 10, and the request sends
			// ItemCnt 10.
			Game.Type("UI Root/PopupManager/PopupOpGuildGoods(Clone)/CountInput", "25");
			Assert.Equal("10", op.CountLabel.text);
			int since = Game.SentCount;
			Game.Click(op.OpButton);
			CSApplyLegionStoreItem ask = Game.Sent<CSApplyLegionStoreItem>(since);
			Assert.Equal(PBLegionStoreItemType.ItemType, ask.Type);
			Assert.Equal(1u, ask.ItemID);
			Assert.Equal(10ul, ask.ItemCnt);

			// The log tab, with the server's log: a member received goods.
			Game.Click(UIManager.Instance.GuildDepotUI.Tabs.ToggleArray[2]);
			SCGetLegionStoreLogsBack logs = new SCGetLegionStoreLogsBack();
			// A Receive log takes two params, member and goods; an Agree log takes three,
			// approver, member and goods. The rows turn them into the sentences checked below,
			// with no date in the text.
			PBStoreLogParam received = new PBStoreLogParam { Date = 0, Typ = PBStoreLogParam.LogType.Receive };
			received.Param.Add(Utf8("Rookie"));
			received.Param.Add(Utf8("Speed-up 5 min x2"));
			logs.Logs.Add(received);
			PBStoreLogParam approved = new PBStoreLogParam { Date = 0, Typ = PBStoreLogParam.LogType.Agree };
			approved.Param.AddRange(new[] { Utf8("Commander"), Utf8("Rookie"), Utf8("Speed-up 5 min x2") });
			logs.Logs.Add(approved);
			Game.Push(logs);
			UIGuildDepotLogItem[] logRows = UnityEngine.Object.FindObjectsOfType(typeof(UIGuildDepotLogItem)).Cast<UIGuildDepotLogItem>().ToArray();
			Assert.Contains(logRows, i => i.LogLabel.text == "Rookie received Speed-up 5 min x2");
			Assert.Contains(logRows, i => i.LogLabel.text == "Commander approved Rookie's request for Speed-up 5 min x2");
			Game.Click(UIManager.Instance.GuildDepotUI.CloseTF);
			Leave();
		}

		[Fact]
		public void LegionInstancesShowTheirPointsFromTheServerBits()
		{
			Game.Boot();
			OpenOwnLegion(PBLegionPos.PostR4, 2);
			int since = Game.SentCount;
			Game.Click(Guild + "mEnterCopyButton");
			Game.Sent<CSGetLegionCpysInfo>(since);
			// Bit i stands for point i+1: points 1 and 2 open, point 1 beaten and rewarded; instance 2 starts at point 6.
			SCGetLegionCpysInfoBack cpys = new SCGetLegionCpysInfoBack { Code = SCGetLegionCpysInfoBack.ErrorCode.Success, OpenInfo = 3, RateInfo = 1, MemRateInfo = 1, CpyCnt = 2 };
			for (int i = 0; i < 25; i++)
				cpys.CpyInfo.Add(i == 1 ? 0.5f : 1f);
			Game.Push(cpys);
			Assert.True(UIManager.Instance.IsShow(UIType.InstanceList));
			// Point data is read from RoleGuildData and not from the UI. With 25 entries sent,
			// point 26 is expected to have no data.
			GuildInstanceData data = RoleGuildData.Instance.InstanceData;
			Assert.True(data.GetPointsData(2).Open);
			Assert.False(data.GetPointsData(2).Complete);
			Assert.Equal(0.5f, data.GetPointsData(2).HP);
			Assert.False(data.GetPointsData(3).Open);
			Assert.Null(data.GetPointsData(26));
			UIInstanceItem first = UIManager.Instance.InstanceListUI.m_itemArray[0];
			// Instance 1 shows 1 kill and 1 reward from bit 0 of RateInfo and MemRateInfo.
			// Instance 2 shows its lock because its first point, 6, is not open.
			Assert.Equal("1", first.m_killNumLabel.text);
			Assert.Equal("1", first.m_rewardNumLabel.text);
			Assert.False(first.m_lockSprite.gameObject.activeSelf);
			Assert.True(UIManager.Instance.InstanceListUI.m_itemArray[1].m_lockSprite.gameObject.activeSelf);
			// Five rows are built even though CpyCnt is 2.
			Assert.Equal(5, UIManager.Instance.InstanceListUI.GetComponentsInChildren<UIInstanceItem>().Length);   // five instances

			// The first instance's points: point 1 beaten shows its box, point 2 its enemy; the server tells point 2's troops.
			Game.Click(first.m_checkButton);
			UIInstancePoints points = UIManager.Instance.InstancePointsUI;
			Assert.True(UIManager.Instance.IsShow(UIType.InstancePoints));
			Assert.Equal("Instance 1", points.m_titleLabel.text);
			// Point 1 is beaten, so its slot names its box; point 2 is open and unbeaten, so its
			// slot names the point.
			Assert.Equal(new[] { "Box 1", "Point 2" }, new[] { points.m_itemArray[0].m_nameLabel.text, points.m_itemArray[1].m_nameLabel.text });
			Assert.Equal(new uint[] { 1, 2, 3, 4, 5 }, points.GetComponentsInChildren<UIInstancePointsItem>().Select(i => i.PointsID));
			since = Game.SentCount;
			// Clicking point 2 asks for its troops by point ID. The reply puts 8 of troop 1 at
			// position 0, shown as 8 over a full count of 10 that is not in the message.
			Game.Click(points.m_itemArray[1].m_itemSprit);
			Assert.Equal(2u, Game.Sent<CSGetLegionCpyInfo>(since).ID);
			SCGetLegionCpyInfoBack troops = new SCGetLegionCpyInfoBack { Code = SCGetLegionCpyInfoBack.ErrorCode.Success };
			troops.Troops.Add(new SCGetLegionCpyInfoBack.TroopInfo { Pos = 0, ID = 1, Cnt = 8 });
			Game.Push(troops);
			UIInstancePointsDetaile detail = UIManager.Instance.InstancePointsDetaileUI;
			Assert.True(UIManager.Instance.IsShow(UIType.InstancePointsDetaile));
			Assert.Equal(new[] { "Point 2", "Destroyer", "(8/10)" }, new[] { detail.m_titleLabel.text, detail.m_tankNameLabelArray[0].text, detail.m_tankCountLabelArray[0].text });
			Game.Click(detail.m_closeButton);
			Game.Click(points.m_closeButton);
			Assert.True(UIManager.Instance.IsShow(UIType.InstanceList));

			// A DataErr reply leaves the stored point data as it was, with point 2 still open.
			Game.Push(new SCGetLegionCpysInfoBack { Code = SCGetLegionCpysInfoBack.ErrorCode.DataErr });
			Assert.True(data.GetPointsData(2).Open);
			Game.Click(UIManager.Instance.InstanceListUI.m_closeButton);
			Leave();
		}

		[Fact]
		public void ArmyWarBattleLogTellsAttacksAndDefences()
		{
			Game.Boot();
			// The war is reached from the main screen, so the hall is closed and the test ticks
			// until the main UI is active again.
			OpenOwnLegion(PBLegionPos.PostR4, 2);
			Game.Click(UIManager.Instance.GuildUI.mCloseButton);
			Assert.True(Game.TickUntil(() => UIManager.Instance.MainUI.gameObject.activeInHierarchy));
			int since = Game.SentCount;
			// Opening the war screen asks for CSGetLegionFightGain, and its tab 1 asks for the
			// fight logs.
			Game.Click(UIManager.Instance.MainUI.FuncIconScript.GuildWarButton);
			Assert.True(UIManager.Instance.IsShow(UIType.ArmyWar));
			Game.Sent<CSGetLegionFightGain>(since);
			since = Game.SentCount;
			Game.Click(UIManager.Instance.ArmyWarUI.Tabs.ToggleArray[1]);
			Game.Sent<CSGetLegionFightLogs>(since);
			SCGetLegionFightLogsBack logs = new SCGetLegionFightLogsBack();
			// Both logs name point 1, shown as North Fort. The row text is a key chosen by event
			// type and outcome, and the parameter order differs between attack and defence, as the
			// two asserts show.
			logs.Logs.Add(new SCGetLegionFightLogsBack.Log { Idx = 1, EType = SCGetLegionFightLogsBack.EventType.Attack, IsWin = true, IsFight = true, PointID = 1, Time = "12:00", OpperName = Utf8("Rex"), OpeeLegionName = Utf8("Foes") });
			logs.Logs.Add(new SCGetLegionFightLogsBack.Log { Idx = 2, EType = SCGetLegionFightLogsBack.EventType.Defense, IsWin = false, IsFight = true, PointID = 1, Time = "12:05", OpperName = Utf8("Max"), OpeeLegionName = Utf8("Foes") });
			Game.Push(logs);
			var rows = UIManager.Instance.ArmyWarUI.GridScript.ItemList;
			Assert.Equal("ArmyWarAttackPointSuccessInfo North Fort Rex Foes North Fort", rows[0].mDesLabel.text);
			Assert.Equal("ArmyWarDefenderPointFailInfo Max Foes North Fort North Fort", rows[1].mDesLabel.text);
			// The time text is shown as the server sent it.
			Assert.Equal("12:05", rows[1].mTime.text);
			Game.Click(UIManager.Instance.ArmyWarUI.CloseGO.transform);
			Leave();
		}

		[Fact]
		public void ArmyWarBuffsAndResultRewards()
		{
			Game.Boot();
			OpenOwnLegion(PBLegionPos.PostR4, 2);
			Game.Click(UIManager.Instance.GuildUI.mCloseButton);
			Assert.True(Game.TickUntil(() => UIManager.Instance.MainUI.gameObject.activeInHierarchy));
			// A Close state hides the main screen's war countdown.
			Game.Push(new SCLegionFightStateChange { state = PBLegionFightState.LegionFightState_Close });
			Assert.False(UIManager.Instance.MainUI.FuncIconScript.GuildWarTimeLabel.gameObject.activeInHierarchy);     // a closed war shows no countdown
			// The war's start puts it on the activity screen, whose entry opens it (ActivityGoTo.ArmyWar in Lua).
			Game.Push(new SCLegionFightStateChange { state = PBLegionFightState.LegionFightState_Begin, Time = 600 });
			Game.Click("UI Root/UIManager/UIMain(Clone)/FuncIconScript/ActivityButton");
			Game.Click(UIManager.Instance.ActivityNoticeUI.GetActivityItem(1001).ItemButton);
			UIArmyWar war = UIManager.Instance.ArmyWarUI;
			Assert.True(Game.TickUntil(() => UIManager.Instance.IsShow(UIType.ArmyWar)));
			Assert.True(Game.TickUntil(() => war.DescLabel.text.StartsWith("Begun, ")));
			// Time 600 is ten minutes. The pattern accepts 9m50s to 9m59s, so between one and ten
			// seconds may pass after the Begin message.
			Assert.Matches("^Begun, ends in 9m5[0-9]s$", war.DescLabel.text);         // of 10m, counting down
			// Only active buff rows are read, and two of them are on.
			Assert.Equal(new[] { "Legion output +10%", "Legion march speed +10%" }, war.BuffScriptArray.Where(b => b.gameObject.activeSelf).Select(b => b.NameLabel.text));
			SCGetLegionFightGainBack gains = new SCGetLegionFightGainBack();
			// Gain index 1 at level 2 makes the first buff row show level 2. The gold cost 100 and
			// the per-level texts are not in the message.
			gains.Gains.Add(new SCGetLegionFightGainBack.GainParam { Idx = 1, Lvl = 2 });
			Game.Push(gains);
			Game.Click(war.BuffButton);
			Assert.True(PopupManager.Instance.IsShow(PopupType.ArmyWarBuff));
			var buffs = PopupManager.Instance.ArmyWarBuffPopup.GridScript.ItemList;
			Assert.Equal(new[] { "ArmyWarBuffLvl Attack 2", "Attack +5% per level", "100" }, new[] { buffs[0].NameLabel.text, buffs[0].DescLabel.text, buffs[0].GoldLabel.text });
			Assert.Equal("Defence +5% per level", buffs[1].DescLabel.text);
			// The buff popup is hidden directly, not through a button.
			PopupManager.Instance.HidePopup(PopupType.ArmyWarBuff);

			// The result tab: the rewards for a line of points and for three, two and one point held.
			Game.Click(war.Tabs.ToggleArray[2]);
			// Before the war ends, the result tab shows the four reward tiers; no request is
			// checked here.
			Assert.Equal(new[] { "Points joined by a line", "Three points held", "Two points held", "One point held" }, war.TableScript.ItemList.Select(i => i.TitleLabel.text));
			// Once the war has ended, the results: our legion held no point and is under no heading.
			Game.Push(new SCLegionFightStateChange { state = PBLegionFightState.LegionFightState_End });
			// After End, the same tab asks for CSGetLegionFightResult.
			int since = Game.SentCount;
			Game.Click(war.Tabs.ToggleArray[2]);
			Game.Sent<CSGetLegionFightResult>(since);
			SCGetLgeionFightResultBack results = new SCGetLgeionFightResultBack();
			// Legion 900 comes with no PointID and is left out of the table. Legion 901, with
			// points 1 and 2, lists text that begins with North Fort;East Fort;.
			results.Result.Add(new SCGetLgeionFightResultBack.ResultParam { LegionID = 900, LegionName = Utf8("Steel Wolves") });
			results.Result.Add(new SCGetLgeionFightResultBack.ResultParam { LegionID = 901, LegionName = Utf8("Iron Hawks"), PointID = { 1, 2 } });
			Game.Push(results);
			Assert.DoesNotContain(war.TableScript.GetComponentsInChildren<UIArmyWarRewardItem>(), i => i.ArmyNameLabel.text == "Steel Wolves");
			Assert.Contains(war.TableScript.GetComponentsInChildren<UIArmyWarRewardItem>(), i => i.OccupyPointLabel.text.StartsWith("North Fort;East Fort;"));
			Game.Push(new SCLegionFightStateChange { state = PBLegionFightState.LegionFightState_Opne });     // the war's button stays on the main screen
			Game.Click(war.CloseGO.transform);
			Leave();
		}

		[Fact]
		public void ALegionNameNeedsThreeCharactersBesideSpaces()
		{
			Game.Boot();
			HallBuilt();
			Leave();
			Global.ShowBuildingUI(EBuildingIndex.ArmyGroup);
			// An empty list reply leaves the create screen with no legions.
			Game.Push(new SCGetLegionListBack { Code = SCGetLegionListBack.ErrorCode.Success });
			int since = Game.SentCount;
			Game.Click(Create + "mCreateGuildButton");
			// An empty name is refused with GuildIsEmptyTips. a b has only two characters besides
			// the space, so it is refused as too short.
			Assert.Equal("[ff0000]GuildIsEmptyTips[-]", LastTip());
			Game.Type(Create + "mGuildNameInput", "a b");
			Game.Click(Create + "mCreateGuildButton");
			Assert.Equal("[ff0000]GuildNameTooShortTips[-]", LastTip());
			// Neither refused click may send CSCreateLegion; the list is read under its own lock
			// as in the shop test.
			lock (Game.Server.Received)
				Assert.DoesNotContain(Game.Server.Received.Skip(since), m => m.Key == "CSCreateLegion");
			// The role never joined a legion, so no Leave follows.
			Game.Click(Create + "mCloseButton");
		}

		[Fact]
		public void TheLeaderAnswersApplicantsAndReadsTheEventLog()
		{
			Game.Boot();
			OpenOwnLegion(PBLegionPos.PostR1, 2);
			UIGuild guild = UIManager.Instance.GuildUI;
			int since = Game.SentCount;
			// At PostR1 the apply toggle asks for CSGetLegionApplierInfo, and the two applicants
			// set the count label to 2.
			Game.Click(guild.mApplyToggle);
			Game.Sent<CSGetLegionApplierInfo>(since);
			SCGetLegionApplierInfoBack applies = new SCGetLegionApplierInfoBack { Code = SCGetLegionApplierInfoBack.ErrorCode.SUCCESS };
			applies.ApplierList.Add(new PBApplierInfo { ID = 30001, Name = Utf8("Ann"), Level = 3, Fight = 2000 });
			applies.ApplierList.Add(new PBApplierInfo { ID = 30002, Name = Utf8("Bob"), Level = 4, Fight = 2500 });
			Game.Push(applies);
			Assert.Equal("2", guild.mApplyTipsCountLabel.text);

			// Accept Ann, reject Bob; the server answers and then drops each from the list.
			foreach (var step in new[] { (id: 30001ul, agree: true), (id: 30002ul, agree: false) })
			{
				// Rows are matched by role ID and active state, so a row hidden by an earlier step
				// is passed over.
				UIGuildApplierItem row = UnityEngine.Object.FindObjectsOfType(typeof(UIGuildApplierItem)).Cast<UIGuildApplierItem>().First(i => i.RoleID == step.id && i.gameObject.activeSelf);
				since = Game.SentCount;
				Game.Click(step.agree ? row.mAgreeButton : row.mRejectButton);
				CSLegionApplyOp op = Game.Sent<CSLegionApplyOp>(since);
				Assert.Equal(step.id, op.RoleID);
				Assert.Equal(step.agree ? CSLegionApplyOp.Operation.AGREE : CSLegionApplyOp.Operation.REJECT, op.Op);
				// The Success reply only raises the tip. The row goes inactive once the removal
				// broadcast for the same ID arrives.
				Game.Push(new SCLegionApplyOpBack { Code = SCLegionApplyOpBack.ErrorCode.Success, RoleID = step.id });
				Assert.Equal("OpApplyListSuccess", LastTip());
				Game.Push(new SCBroLegionApplyListChange { IsAdd = false, Applier = new PBApplierInfo { ID = step.id, Name = Utf8(""), Level = 1, Fight = 0 } });
				Assert.False(row.gameObject.activeSelf);
			}
			// With both applicants handled, the no-applicant label shows and the reject-all button
			// is off.
			Assert.True(guild.mNoApplyTipsLabel.gameObject.activeSelf);
			Assert.False(guild.mAllRejectButton.isEnabled);

			since = Game.SentCount;
			Game.Click(Guild + "mEnterEventButton");
			// The event log is requested from index 0.
			Assert.Equal(0u, Game.Sent<CSGetLegionEvent>(since).Idx);
			SCGetLegionEventBack events = new SCGetLegionEventBack { Code = SCGetLegionEventBack.ErrorCode.Success };
			// Dates arrive as UTF-8 text and are shown as sent. LEIJoin takes one param, the name;
			// LEICopy takes three, name, point and count, as the expected rows show.
			PBEventParam joined = new PBEventParam { Date = Utf8("05-01 12:00"), EventIdx = PBLegionEventIdx.LEIJoin };
			joined.Params.Add(Utf8("Ann"));
			events.Events.Add(joined);
			PBEventParam instance = new PBEventParam { Date = Utf8("05-03 21:00"), EventIdx = PBLegionEventIdx.LEICopy };
			foreach (string param in new[] { "Vicky", "3", "2" })
				instance.Params.Add(Utf8(param));
			events.Events.Add(instance);
			Game.Push(events);
			Assert.True(UIManager.Instance.IsShow(UIType.GuildEvent));
			UIGuildEventItem[] rows = UnityEngine.Object.FindObjectsOfType(typeof(UIGuildEventItem)).Cast<UIGuildEventItem>().Where(i => i.gameObject.activeInHierarchy).ToArray();
			Assert.Equal(new[] { "05-01 12:00 Ann joined", "05-03 21:00 Instance Vicky at point 3, 2 times" }, rows.Select(r => r.mEventLabel.text));
			Game.Click(UIManager.Instance.GuildEventUI.mCloseButton);
			Game.Click(guild.mCloseButton);
			Leave();
		}

		[Fact]
		public void TheLeaderApprovesAndRefusesDepotRequests()
		{
			Game.Boot();
			OpenOwnLegion(PBLegionPos.PostR1, 2);
			SCGetLegionStoreInfoBack store = new SCGetLegionStoreInfoBack { Code = SCGetLegionStoreInfoBack.ErrorCode.Success };
			// Two requests by Rookie, keyed by order: A1 for 5 of item 1 and A2 for 100 gold.
			store.Apply.Add(new PBApplyParam { Order = "A1", RoleID = 20002, Name = Utf8("Rookie"), Date = 0, ItemType = PBLegionStoreItemType.ItemType, ItemID = 1, ItemCnt = 5 });
			store.Apply.Add(new PBApplyParam { Order = "A2", RoleID = 20002, Name = Utf8("Rookie"), Date = 0, ItemType = PBLegionStoreItemType.GoldType, ItemID = 0, ItemCnt = 100 });
			OpenDepot(store);
			UIGuildDepot depot = UIManager.Instance.GuildDepotUI;
			// At PostR1, tab 1 of the depot lists the pending requests.
			Game.Click(depot.Tabs.ToggleArray[1]);
			foreach (var step in new[] { (order: "A1", agree: true), (order: "A2", agree: false) })
			{
				UIGuildDepotApplyingItem row = UnityEngine.Object.FindObjectsOfType(typeof(UIGuildDepotApplyingItem)).Cast<UIGuildDepotApplyingItem>().First(i => i.Order == step.order && i.gameObject.activeSelf);
				Assert.Equal("Rookie", row.NameLabel.text);
				int since = Game.SentCount;
				// Agree and refuse both send the order with a bool Op, which is true for agree.
				Game.Click(step.agree ? row.AgreeButton : row.RefuseButton);
				CSOpLegionStoreItemApply op = Game.Sent<CSOpLegionStoreItemApply>(since);
				Assert.Equal(step.order, op.Order);
				Assert.Equal(step.agree, op.Op);
				Game.Push(new SCOpLegionStoreItemApplyBack { Code = SCOpLegionStoreItemApplyBack.ErrorCode.Success });
				Assert.Equal("OpApplyListSuccess", LastTip());
				// The removal broadcast carries the same request object as the store, and
				// afterwards no active row with that order may remain.
				PBApplyParam gone = step.agree ? store.Apply[0] : store.Apply[1];
				Game.Push(new SCBroLegionStoreApplyChange { IsAdd = false, Apply = gone });
				Assert.DoesNotContain(UnityEngine.Object.FindObjectsOfType(typeof(UIGuildDepotApplyingItem)).Cast<UIGuildDepotApplyingItem>(), i => i.Order == step.order && i.gameObject.activeSelf);
			}
			// With both requests handled, the empty-list tip shows.
			Assert.True(depot.OtherWithoutApplyTipsTF.gameObject.activeSelf);
			Game.Click(depot.CloseTF);
			Leave();
		}
	}
}
