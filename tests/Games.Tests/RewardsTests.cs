/*
 * Exercises the bag, mall, recharge, sign-in, task, notice, ranking and activity screens of the
 * booted game from the base scene. Boot first moves the player to the base if entering the game
 * landed in the world scene. Each test reads the sent-message count before a click so Game.Sent
 * finds that click's request. It then pushes the server's replies, often a failing code checked
 * against a fly tip before the success. The activity tests go through Act and SentAct, which carry
 * the JSON of SCActivityMessage and CSActivityMessage as text. OpenActivity reaches an activity
 * through its entry on the activity screen.
 */
using System.Linq;
using Data;
using packet;
using UILogic;
using UnityEngine;
using Xunit;

namespace Games.Tests
{
	public class RewardsTests
	{
		/// <summary>
		/// Path prefixes with trailing slashes, so child names can be appended directly.
		/// </summary>
		const string Popups = "UI Root/PopupManager/";
		const string Main = "UI Root/UIManager/UIMain(Clone)/";
		const string Recharge = "UI Root/UIManager/UIRecharge(Clone)/";

		/// <summary>The booted game, once entering it has taken the player to the base.</summary>
		static void Boot()
		{
			Game.Boot();
			// Entering the game can land in the world scene. EnterBaseShowMain then requests the
			// base.
			if (Scene.SceneManager.Instance.CurrSceneType == Scene.SceneType.World)
				UIManager.Instance.MainUI.EnterBaseShowMain();
			// Waits for the base scene with the scene-change popup gone, passing 300 as the limit
			// to TickUntil.
			Assert.True(Game.TickUntil(() => Scene.SceneManager.Instance.CurrSceneType == Scene.SceneType.Base && !PopupManager.Instance.IsShow(PopupType.ChangeScene), 300));
		}

		static bool Tipped(string text)
		{
			// Searches every fly tip item, inactive ones included (the true argument), for exact
			// text. Because it uses Any, a tip left over from an earlier step can also match.
			return PopupManager.Instance.SimpleFlyTipsPopup.GetComponentsInChildren<UIFlyTipsItem>(true).Any(t => t.mTipsLabel.text == text);
		}

		static UIBagItem BagItem(BagItemGrid grid, uint id)
		{
			// Returns the first active row with this id. First throws when there is none, so a
			// missing item fails the test at this call.
			return grid.ItemList.First(i => i.gameObject.activeSelf && i.ID == id);
		}

		[Fact]
		public void UseAnItemAndGiveARedPacket()
		{
			Boot();
			UIManager.Instance.ShowUI(UIType.Main);
			Game.Click(Main + "mBagButton");
			UIGoods goods = UIManager.Instance.GoodsUI;
			Assert.True(UIManager.Instance.IsShow(UIType.Goods));
			UIBagItem pack = BagItem(goods.mBagResGridScript, 10);       // from the login snapshot
			Assert.Equal("ownItemCount3", pack.mOwnCountLabel.text);
			// Using the pack opens a count popup; the request is sent only from that popup's
			// confirm button.
			Game.Click(pack.mUseButton);
			Assert.True(PopupManager.Instance.IsShow(PopupType.UseCountComfirm));
			int since = Game.SentCount;
			Game.Click(Popups + "PopupUseCountComfirm(Clone)/m_ComfirmButton");
			CSItemUse use = Game.Sent<CSItemUse>(since);
			// Item 10 with the popup's default count of 1.
			Assert.Equal(new uint[] { 10, 1 }, new[] { use.ID, use.Count });
			Game.Push(new SCItemUseBack { Code = SCItemUseBack.ErrorCode.Success, ID = 10 });
			Assert.True(Tipped("Resource Pack used"));
			// The owned count follows SCRoleItemChange, not the use reply.
			Game.Push(new SCRoleItemChange { ID = 10, Count = 2 });
			Assert.Equal("ownItemCount2", pack.mOwnCountLabel.text);
			// A NotEnough reply shows only the generic red failure tip.
			Game.Push(new SCItemUseBack { Code = SCItemUseBack.ErrorCode.NotEnough, ID = 10 });
			Assert.True(Tipped("[ff0000]Request failed[-]"));

			UIBagItem gift = BagItem(goods.mBagOtherGridScript, 11);
			// Item 11's button reads as a give button, and using it opens the red-packet popup
			// instead of a count popup.
			Assert.Equal("BagItemGiveBtnStr2", gift.mBtnLabel.text);
			Game.Click(gift.mUseButton);
			Assert.True(PopupManager.Instance.IsShow(PopupType.RedBag));
			Game.Click(Popups + "PopupRedBag(Clone)/mConfirmBtn");
			Assert.True(Tipped("RedBagInputTips"));                    // no name typed
			Game.Type(Popups + "PopupRedBag(Clone)/mNameInput", "Friend");
			since = Game.SentCount;
			Game.Click(Popups + "PopupRedBag(Clone)/mConfirmBtn");
			use = Game.Sent<CSItemUse>(since);
			Assert.Equal(new uint[] { 11, 1 }, new[] { use.ID, use.Count });
			// Param carries JSON with id 0 and the typed name.
			Assert.Equal("{\"id\":0,\"name\":\"Friend\"}", use.Param);
			Game.Push(new SCItemUseBack { Code = SCItemUseBack.ErrorCode.Success, ID = 11 });
			Assert.True(Tipped("RedBagGiveSuccessStr"));
			Game.Click("UI Root/UIManager/UIGoods(Clone)/mCloseButton");
		}
			[Fact]
		public void BuyGoodsInTheMall()
		{
			Boot();
			Game.Push(new SCGoldChange { Gold = 100 });
			UIManager.Instance.ShowUI(UIType.Main);
			Game.Click(Main + "mMallButton");
			// The mall row named 0002 costs 20 gold.
			UIMallItem book = UIManager.Instance.GoodsUI.mMallResGrid.GetComponentsInChildren<UIMallItem>().First(i => i.name == "0002");
			Assert.Equal("20", book.mReqGoldLabel.text);
			Game.Click(book.mBuyButton);
			const string Buy = Popups + "PopupBuyCountComfirm(Clone)/";
			Assert.Equal("Max:5", GameObject.Find(Buy + "m_MaxCountLabel").GetComponent<UILabel>().text);   // 100 gold / 20
			Game.Click(Buy + "m_CountSlider/mAddButton");
			// Two clicks on add raise the count from 1 to 3.
			Game.Click(Buy + "m_CountSlider/mAddButton");
			int since = Game.SentCount;
			Game.Click(Buy + "m_ComfirmButton");
			CSBuyGoods buy = Game.Sent<CSBuyGoods>(since);
			// Goods index 2 and the count of 3 set by the slider.
			Assert.Equal(new uint[] { 2, 3 }, new[] { buy.Idx, buy.Count });
			Game.Push(new SCBuyGoodsBack { Code = SCBuyGoodsBack.ErrorCode.NoError, Idx = 2 });
			Assert.True(Tipped("buyGoodsSuccess"));
			// A reply code of 1 gives the generic red failure tip.
			Game.Push(new SCBuyGoodsBack { Code = (SCBuyGoodsBack.ErrorCode)1, Idx = 2 });
			Assert.True(Tipped("[ff0000]Request failed[-]"));
			Game.Click("UI Root/UIManager/UIGoods(Clone)/mCloseButton");
		}

		[Fact]
		public void GoldAndAmethystChecks()
		{
			Boot();
			Game.Push(new SCGoldChange { Gold = 30 });
			Assert.True(Global.GoldEnough(30));
			Assert.False(Global.GoldEnough(50));                         // offers a recharge
			// The popup text lists the need, the amount owned and the shortfall: 50, 30 and 50 −
			// 30 = 20.
			Assert.Equal("goldNotEnoughTips 50 30 20", PopupManager.Instance.TwoButtonPopup.mDescLabel.text);
			// Confirming the shortfall popup opens the recharge screen.
			Game.Click(Popups + "PopupTwoButton(Clone)/mComfirmButton");
			Assert.True(UIManager.Instance.IsShow(UIType.Recharge));
			var res = RoleResData.Instance.ResData;
			// The current amethyst is saved so it can be pushed back at the end.
			ulong amethyst = res.Amethyst;
			// SCResourceChange carries all five resources. The other four are filled from the
			// current data so only amethyst changes.
			Game.Push(new SCResourceChange { Iron = res.Iron, Nickel = res.Nickel, HeavyOil = res.HeavyOil, DU = res.DU, Amethyst = 5 });
			Assert.True(Global.AmethystEnough(5));
			Assert.False(Global.AmethystEnough(6));
			// Failing the amethyst check shows a fly tip rather than a popup.
			Assert.True(Tipped("amethystNotEnoughTips"));
			Game.Push(new SCResourceChange { Iron = res.Iron, Nickel = res.Nickel, HeavyOil = res.HeavyOil, DU = res.DU, Amethyst = amethyst });
			Game.Push(new SCGoldChange { Gold = 100 });
			UIManager.Instance.ShowUI(UIType.Main);
		}

		[Fact]
		public void RechargeEndsUnpaid()
		{
			Boot();
			Game.Push(new SCGoldChange { Gold = 100 });
			UIManager.Instance.ShowUI(UIType.Main);
			Game.Click(Main + "mRechargeGO");
			UIRecharge recharge = UIManager.Instance.RechargeUI;
			Assert.True(UIManager.Instance.IsShow(UIType.Recharge));
			Assert.Equal("ownGoldCount1 100", recharge.mOwnGoldLabel.text);
			Game.Push(new SCVipChange { VipLvl = 1 });
			Game.Push(new SCVipExpChange { VipExp = 150 });
			// The 50 in the tip is 200 − 150, the VIP exp still needed.
			Assert.Equal("rechargeVIPTips 50", recharge.mDescLabel.text);   // VIP 1 ends at 200
			Assert.Equal("ownVIPLvl 1", recharge.mVIPLvlLabel.text);
			// Clearing the last pay order ensures the Contains checks below see only this click's
			// order.
			Android.UnityPlayerActivity.LastPayOrder = null;
			Game.Click(recharge.mGrid.GetComponentInChildren<UIRechargeItem>().mIsSelectedToggle);   // a chosen package stays chosen
			Game.Click(Recharge + "mRechargeButton");                   // the default package: 6 RMB for 60 gold
			Assert.Contains("\"goodsID\":\"1\"", Android.UnityPlayerActivity.LastPayOrder);
			Assert.Contains("\"price\":\"6\"", Android.UnityPlayerActivity.LastPayOrder);
			Game.Tick(5);
			// Five ticks later the wait popup is gone and the gold is unchanged, since no payment
			// result arrived.
			Assert.False(PopupManager.Instance.IsShow(PopupType.Wait));
			Assert.Equal(100ul, RoleBaseData.Instance.Gold);            // unpaid: no gold
			// VIP level and exp are set back to zero before the screen closes.
			Game.Push(new SCVipChange { VipLvl = 0 });
			Game.Push(new SCVipExpChange { VipExp = 0 });
			Game.Click(Recharge + "mCloseButton");
		}

		[Fact]
		public void ClaimAGoldCardAndExchangeAGiftCode()
		{
			Boot();
			UIManager.Instance.ShowUI(UIType.Recharge);
			// Card 1 has 30 days left and a reward that can be claimed.
			Game.Push(new SCRoleGoldCardsInfo { Cards = { new SCRoleGoldCardsInfo.Card { Idx = 1, Days = 30, CanReward = true } } });
			UICardItem card = UIManager.Instance.RechargeUI.mCardItemArray[0];
			Assert.Equal(new[] { "Month Card", "25RMB", "SurplusDays 30", "AwardStr" }, new[] { card.NameLabel.text, card.RMBLabel.text, card.SurplusDaysLabel.text, card.AwardLabel.text });
			int since = Game.SentCount;
			Game.Click(card.AwardButton);
			Assert.Equal(1u, Game.Sent<CSGetGoldCardReward>(since).Idx);
			Game.Push(new SCGetGoldCardRewardBack { Code = SCGetGoldCardRewardBack.ErrorCode.Success, Idx = 1 });
			// After the success reply, the card shows as already claimed and its button is
			// disabled.
			Assert.Equal("AlreadyAwardStr", card.AwardLabel.text);
			Assert.False(card.AwardButton.isEnabled);

			Game.Click(Recharge + "ExchangeButton");
			// With the code input empty, the click only shows a tip.
			Assert.True(Tipped("EmptyExchangeCodeTips"));
			Game.Type(Recharge + "CodeInput", "GIFT2024");
			since = Game.SentCount;
			Game.Click(Recharge + "ExchangeButton");
			Assert.Equal("GIFT2024", Game.Sent<CSGiftsExchange>(since).Key);
			Game.Push(new SCGiftsExchangeBack { Code = SCGiftsExchangeBack.ErrorCode.NotBegin, BeginTime = "5-1", EndTime = "5-7" });
			// A NotBegin reply shows the begin and end times in the confirm popup.
			Assert.Equal("NotInDateUseExchangeCodeTips 5-1 5-7", PopupManager.Instance.ComfirmPopup.mCannotDragDescLabel.text);
			// The confirm popup is hidden so the next replies' tips can be checked.
			PopupManager.Instance.HidePopup(PopupType.Comfirm);
			Game.Push(new SCGiftsExchangeBack { Code = SCGiftsExchangeBack.ErrorCode.Used });
			Assert.True(Tipped("[ff0000]Gift code already used[-]"));
			Game.Push(new SCGiftsExchangeBack { Code = SCGiftsExchangeBack.ErrorCode.Success });
			Assert.True(Tipped("ExchangeRewardSuccess"));
			Game.Click(Recharge + "mCloseButton");
		}
			[Fact]
		public void SignInForTheDay()
		{
			Boot();
			// Two days signed, signing open today, and a cycle of seven days.
			Game.Push(new SCRoleSigninInfo { Days = 2, CanSigin = true, AllDays = 7 });
			UIManager.Instance.ShowUI(UIType.Main);
			Game.Click(Main + "FuncIconScript/SignInButton");
			UISignIn signIn = UIManager.Instance.SignInUI;
			Assert.True(UIManager.Instance.IsShow(UIType.SignIn));
			Assert.True(signIn.DaysScriptArray[1].AlreadyAwardGO.activeSelf);   // day 2 signed
			Assert.True(signIn.DaysScriptArray[2].BoxGO.activeSelf);            // day 3 waits
			int since = Game.SentCount;
			Game.Click("UI Root/UIManager/UISignIn(Clone)/SignInButton");
			Game.Sent<CSDailySignin>(since);
			// A DataErr reply means the day was already signed.
			Game.Push(new SCDailySigninBack { Code = SCDailySigninBack.ErrorCode.DataErr });
			Assert.True(Tipped("[ff0000]Already signed in[-]"));
			// Success with Days 3 marks day 3 (array index 2) and replaces the sign-in button with
			// the already-signed mark.
			Game.Push(new SCDailySigninBack { Code = SCDailySigninBack.ErrorCode.Success, Days = 3 });
			Assert.True(Tipped("signInAwardSuccess"));
			Assert.True(signIn.DaysScriptArray[2].AlreadyAwardGO.activeSelf);
			Assert.False(signIn.SignInButton.gameObject.activeSelf);
			Assert.True(signIn.AlreadySignInGO.activeSelf);
			Game.Click("UI Root/UIManager/UISignIn(Clone)/CloseButton");
		}

		[Fact]
		public void SignInCycleWrapsAfterSevenDays()
		{
			Boot();
			Game.Push(new SCRoleSigninInfo { Days = 0, CanSigin = false, AllDays = 7 });
			UISignIn signIn = UIManager.Instance.SignInUI;
			Assert.Equal(7, signIn.AddUpSignInDays);                          // no day left today: the whole cycle is done
			Assert.True(signIn.DaysScriptArray.All(d => d.AlreadyAwardGO.activeSelf));
			signIn.DailyReset();                                                 // what SCDailyReset does to the sign-in
			Assert.Equal(0, signIn.AddUpSignInDays);                          // a new cycle
			Assert.True(signIn.DaysScriptArray[0].BoxGO.activeSelf);
			Assert.True(signIn.SignInButton.gameObject.activeSelf);
		}

		[Fact]
		public void ClaimADailyAndTheRecommendedTask()
		{
			Boot();
			SCQuestsInfo quests = new SCQuestsInfo();
			// Daily quest 2 is at progress 7 and quest 4 at progress 1.
			quests.Dailys.Add(new PBQuestInfo { ID = 2, State = PBQuestState.Doing, Rate = { 7 } });
			quests.Dailys.Add(new PBQuestInfo { ID = 4, State = PBQuestState.Doing, Rate = { 1 } });
			Game.Push(quests);
			UIManager.Instance.ShowUI(UIType.Main);
			Game.Click(Main + "mRoleTaskSprite");
			UITask task = UIManager.Instance.TaskUI;
			Game.Click("UI Root/UIManager/UITask(Clone)/TabToggleArray1");   // the daily tab
			UIDailyTaskItem[] items = task.TaskGrid.GetComponentsInChildren<UIDailyTaskItem>();
			// Progress still short of the goal is wrapped in red inside the yellow name.
			Assert.Equal("[ffd03f]Buy 3 goods([ff0000]1/3[-])[-]", items.First(i => i.ID == 4).NameLabel.text);
			Assert.Equal("[ffd03f]Produce 5 tanks([ff0000]5/5[-])[-]", items.First(i => i.ID == 2).NameLabel.text);   // capped
			UIRecommendTaskItem recommend = task.RecommendTaskItem;
			Assert.Equal(4u, recommend.ID);
			Game.Click(recommend.GotoButton);                                        // TaskGoTo.Goods
			Assert.True(UIManager.Instance.IsShow(UIType.Goods));

			// The rate change to 3 and the finish message arrive separately. The task screen is
			// then shown again to refresh.
			Game.Push(new SCQuestRateChange { Quests = { new PBQuestInfo { ID = 4, Rate = { 3 } } } });
			Game.Push(new SCFinishQuests { Quests = { 4 } });
			UIManager.Instance.ShowUI(UIType.Task);
			// Once complete, the progress loses its red mark and the go-to button hides, leaving
			// the award button.
			Assert.Equal("[ffd03f]Buy 3 goods(3/3)[-]", recommend.NameLabel.text);
			Assert.False(recommend.GotoButton.gameObject.activeSelf);
			int since = Game.SentCount;
			Game.Click(recommend.AwardButton);
			Assert.Equal(4u, Game.Sent<CSSubmitQuest>(since).ID);
			// A DataErr reply leaves the task in place with a red tip. The success reply that
			// follows removes task 4 from the task data.
			Game.Push(new SCSubmitQuestBack { Code = SCSubmitQuestBack.ErrorCode.DataErr, ID = 4 });
			Assert.True(Tipped("[ff0000]Task not finished[-]"));
			Game.Push(new SCSubmitQuestBack { Code = SCSubmitQuestBack.ErrorCode.Success, ID = 4 });
			Assert.False(RoleTaskData.Instance.GetTaskDataDict().ContainsKey(4));
			Assert.Equal("RecommendTaskOverTips", recommend.NameLabel.text);
			Game.Click("UI Root/UIManager/UITask(Clone)/CloseButton");
		}

		[Fact]
		public void TheMainScreenLeadsToTheMainLineTask()
		{
			Boot();
			SCQuestsInfo quests = new SCQuestsInfo();
			quests.Quests.Add(new PBQuestInfo { ID = 1, State = PBQuestState.Finish });   // main line, done, not yet claimed
			Game.Push(quests);
			UIManager.Instance.ShowUI(UIType.Main);
			UIMain main = UIManager.Instance.MainUI;
			Assert.Equal("Upgrade the Command Center", main.mMainLineTaskNameLabel.text);
			Assert.True(main.mMainLineTaskNameLabel.gameObject.activeSelf);
			Game.Click(Main + "mMainLineTaskSprite");
			Assert.True(UIManager.Instance.IsShow(UIType.Task));
			Game.Click("UI Root/UIManager/UITask(Clone)/CloseButton");
			Game.Push(new SCSubmitQuestBack { Code = SCSubmitQuestBack.ErrorCode.Success, ID = 1 });   // claimed: no main-line task left
			Assert.False(main.mMainLineTaskNameLabel.gameObject.activeSelf);
			// Accepting quest 1 again brings the main-line label back.
			Game.Push(new SCAcceptQuests { Quests = { new PBQuestInfo { ID = 1, State = PBQuestState.Doing } } });
			Assert.True(main.mMainLineTaskNameLabel.gameObject.activeSelf);
		}
			/// <summary>
			/// Notice and ranking messages carry their text as UTF-8 bytes.
			/// </summary>
			static byte[] Utf8(string text)
		{
			return System.Text.Encoding.UTF8.GetBytes(text);
		}

		[Fact]
		public void ReadANoticeAndClaimItsReward()
		{
			Boot();
			// The login snapshot's notices: the newest one's title floats over the base's notice building.
			PopupNoticeInfo tip = (PopupNoticeInfo)Object.FindObjectOfType(typeof(PopupNoticeInfo));
			Assert.True(tip.gameObject.activeSelf);
			Assert.Equal("Maintenance gift", tip.infoLabel.text);
			UIManager.Instance.ShowUI(UIType.Main);
			Game.Click(Main + "FuncIconScript/ActivityButton");
			UIActivityNotice notices = UIManager.Instance.ActivityNoticeUI;
			Game.Click("UI Root/UIManager/UIActivityNotice(Clone)/Tabs/ToggleArray1");
			UINoticeItem[] rows = notices.NoticeGridScript.ItemList.Where(i => i.gameObject.activeSelf).ToArray();
			Assert.Equal(new ulong[] { 77, 1 }, rows.Select(i => i.Index));     // newest first
			UINoticeItem item = rows[0];
			Assert.Equal("Maintenance gift", item.NameLabel.text);
			// The glowing effect marks a notice that still needs attention.
			Assert.True(item.EffectGO.activeSelf);                              // unread
			Assert.False(rows[1].EffectGO.activeSelf);                          // read
			// The counter shows the one notice still needing attention.
			Assert.Equal("1", notices.NoticeCountTipsLabel.text);
			int since = Game.SentCount;
			Game.Click(item.ItemButton);
			Assert.Equal(77ul, Game.Sent<CSGetNoticeInfo>(since).Idx);
			// The reply's Gold of 50 is the reward that enables the award button.
			Game.Push(new SCGetNoticeInfoBack { Code = SCGetNoticeInfoBack.ErrorCode.Success, Info = new PBNoticeInfo { Idx = 77, Content = Utf8("Sorry for the wait"), Rewarded = false, Gold = 50 } });
			UINotice notice = UIManager.Instance.NoticeUI;
			Assert.True(UIManager.Instance.IsShow(UIType.Notce));
			Assert.Equal(new[] { "Maintenance gift", "5-1", "Sorry for the wait" }, new[] { notice.TitleLabel.text, notice.TimeLabel.text, notice.RewardDescLabel.text });
			Assert.True(notice.RewardDescDragTF.gameObject.activeSelf);         // it has a reward
			Assert.True(notice.AwardButton.isEnabled);
			Assert.True(item.EffectGO.activeSelf);                              // read, reward unclaimed
			since = Game.SentCount;
			Game.Click(notice.AwardButton);
			Assert.Equal(77ul, Game.Sent<CSGetNoticeReward>(since).Idx);
			// DataErr shows the already-claimed tip and leaves the button enabled. The success
			// reply that follows disables it, clears the effect and hides the counter.
			Game.Push(new SCGetNoticeRewardBack { Code = SCGetNoticeRewardBack.ErrorCode.DataErr, Idx = 77 });
			Assert.True(Tipped("[ff0000]Reward already claimed[-]"));
			Game.Push(new SCGetNoticeRewardBack { Code = SCGetNoticeRewardBack.ErrorCode.Success, Idx = 77 });
			Assert.False(notice.AwardButton.isEnabled);
			Assert.False(item.EffectGO.activeSelf);
			Assert.False(notices.NoticeCountTipsLabel.gameObject.activeSelf);

			// Notice 78 arrives already read, and its details come with no gold.
			Game.Push(new SCNewNontice { Notice = new PBNotice { Idx = 78, Title = Utf8("News"), Time = Utf8("5-2"), Readed = true } });
			Game.Push(new SCGetNoticeInfoBack { Code = SCGetNoticeInfoBack.ErrorCode.Success, Info = new PBNoticeInfo { Idx = 78, Content = Utf8("No reward"), Rewarded = false } });
			Assert.False(notice.AwardButton.isEnabled);                         // nothing to claim counts as claimed
			Assert.False(notice.RewardDescDragTF.gameObject.activeSelf);
			// Deleting 77 and 78 leaves only the snapshot's notice 1 in the grid.
			Game.Push(new SCDelNotice { Idx = 77 });
			Game.Push(new SCDelNotice { Idx = 78 });
			Assert.Equal(new ulong[] { 1 }, notices.NoticeGridScript.ItemList.Where(i => i.gameObject.activeSelf).Select(i => i.Index));
			Game.Click("UI Root/UIManager/UINotice(Clone)/CloseButton");
		}
			[Fact]
		public void PageThroughThePowerAndLevelRankings()
		{
			Boot();
			UIManager.Instance.ShowUI(UIType.Main);
			int since = Game.SentCount;
			Game.Click(Main + "mRankingListButton");
			Game.Sent<CSGetSelfFightRank>(since);
			// Opening the ranking requests both the player's own rank and page 0 of the list.
			Assert.Equal(0u, Game.Sent<CSGetFightList>(since).Index);
			UIRankingList ranking = UIManager.Instance.RankingListUI;
			// Rank 0 shows as 100+, meaning outside the list.
			Game.Push(new SCGetSelfFightRankBack { Rank = 0 });
			Game.Push(new SCGetFightListBack { List = { new SCGetFightListBack.RankInfo { Name = Utf8("Ace"), Lvl = 9, Fight = 5000 } } });
			Assert.False(PopupManager.Instance.IsShow(PopupType.Wait));
			// Rows are sorted by name so the player row, the one list entry and the more row are
			// read in a known order.
			UIRankingItem[] rows = ranking.PowerTab.m_Grid.GetComponentsInChildren<UIRankingItem>().OrderBy(r => r.name).ToArray();
			Assert.Equal(3, rows.Length);
			Assert.Equal("100+", rows[0].mRankingLabel.text);                  // the player, outside the list
			Assert.Equal(new[] { "[ffffff]Ace", "IconRanking1" }, new[] { rows[1].mNameLabel.text, rows[1].mRankingSprite.spriteName });
			Assert.Equal(1u, rows[2].PageNum);                                   // "more" row
			since = Game.SentCount;
			Game.Click(rows[2].mTipsItemSprite);
			// Clicking the more row asks for page 1.
			Assert.Equal(1u, Game.Sent<CSGetFightList>(since).Index);
			Game.Push(new SCGetFightListBack());                                 // no more pages
			// An empty page removes the more row, leaving the player and Ace.
			Assert.Equal(2, ranking.PowerTab.m_Grid.GetComponentsInChildren<UIRankingItem>().Length);

			since = Game.SentCount;
			Game.Click("UI Root/UIManager/UIRankingList(Clone)/mLevelTabButton");
			// Switching to the level tab requests the player's level rank.
			Game.Sent<CSGetSelfLevelRank>(since);
			Game.Push(new SCGetSelfLevelRankBack { Rank = 4 });
			Game.Push(new SCGetLevelListBack { List = { new SCGetLevelListBack.RankInfo { Name = Utf8("Ace"), Lvl = 9, LegionName = Utf8("Iron Fist") } } });
			UIRankingItem[] levels = ranking.LevelTab.m_Grid.GetComponentsInChildren<UIRankingItem>().Where(r => r.PageNum == 0).ToArray();
			Assert.Contains(levels, r => r.mRankingLabel.text == "4");
			// On the level tab, the power label shows the legion name.
			Assert.Contains(levels, r => r.mPowerLabel.text == "[ffffff]Iron Fist");
			Game.Click("UI Root/UIManager/UIRankingList(Clone)/mCloseButton");
		}
			/// <summary>A server activity message (SCActivityMessage: activity id, message id, JSON).</summary>
		static void Act(uint id, uint msg, string json)
		{
			Game.Push(new SCActivityMessage { ID = id, MsgID = msg, Info = Utf8(json) });
		}

		/// <summary>The activity message the client sent after 'since': "id/msg json".</summary>
		static string SentAct(int since)
		{
			CSActivityMessage sent = Game.Sent<CSActivityMessage>(since);
			// A null Info reads as empty. A message with no body therefore comes out as id/msg
			// followed by a single space, as in "14/1301 ".
			return sent.ID + "/" + sent.MsgID + " " + System.Text.Encoding.UTF8.GetString(sent.Info ?? new byte[0]);
		}

		/// <summary>Opens an activity from its entry on the activity screen, as the player does (ActivityGoTo in Lua).</summary>
		static void OpenActivity(uint id)
		{
			UIManager.Instance.ShowUI(UIType.Main);
			Game.Click(Main + "FuncIconScript/ActivityButton");
			// GetActivityItem returns null when the activity has no entry, which the NotNull check
			// turns into a clear failure.
			UIActivityItem entry = UIManager.Instance.ActivityNoticeUI.GetActivityItem(id);
			Assert.NotNull(entry);
			Game.Click(entry.ItemButton);
		}

		[Fact]
		public void DrawInTheLottery()
		{
			Boot();
			// Activity info where a common draw is allowed and a high draw is not.
			Act(15, 1, "{\"can_common\":true,\"can_high\":false}");
			OpenActivity(15);
			UILottery lottery = UIManager.Instance.LotteryUI;
			Assert.True(UIManager.Instance.IsShow(UIType.Lottery));
			Assert.True(UIManager.Instance.MainUI.FuncIconScript.LotteryEffectGO.activeSelf);   // a free draw is left
			int since = Game.SentCount;
			Game.Click(lottery.BoxGOArray[0].BoxButton);
			// The free common draw: type 0, box 0, one draw, cost type 0.
			Assert.Equal("15/3 {\"type\":0,\"index\":0,\"count\":1,\"cost_type\":0}", SentAct(since));
			// Code 2 is answered with the red gold tip and no reward.
			Act(15, 4, "{\"code\":2}");
			Assert.True(Tipped("[ff0000]Not enough gold[-]"));
			Act(15, 4, "{\"code\":0,\"index\":0,\"list\":[],\"rewards\":[{\"id\":1,\"count\":2,\"type\":\"item\"}]}");
			Assert.Equal("Speed-up 5 min x 2\nSpeed-up 5 min", lottery.TipsLabel.text);
			Assert.False(UIManager.Instance.MainUI.FuncIconScript.LotteryEffectGO.activeSelf);  // the free draw is used
			UIManager.Instance.ShowUI(UIType.Main);
		}

		[Fact]
		public void SpinTheTankSlotMachine()
		{
			Boot();
			// Activity window, one spin for 20 gold, ten spins for 180, and today's free spin
			// available.
			Act(14, 1, "{\"bg_time\":\"5-1\",\"ed_time\":\"5-7\",\"price\":20,\"ten_time\":180,\"free\":true}");
			OpenActivity(14);
			UITankSlot slot = UIManager.Instance.TankSlotUI;
			Assert.True(UIManager.Instance.IsShow(UIType.TankSlot));
			// The two dates are joined with a dash, followed by a line break and the description.
			Assert.Equal("5-1-5-7\nDesc", slot.DescLabel.text);
			Assert.Equal(new[] { "FreeStr", "180" }, new[] { slot.CostGoldLabel.text, slot.TenTimesCostLabel.text });
			int since = Game.SentCount;
			Game.Click(slot.LotteryButton);
			Assert.Equal("14/1301 ", SentAct(since));
			Act(14, 4, "{\"code\":1}");
			Assert.True(Tipped("[ff0000]Activity closed[-]"));
			SlotRowGO[] reels = slot.GetComponentsInChildren<SlotRowGO>().Take(3).ToArray();
			// Records the height of the first three reels before the spin, to measure how far each
			// one travels.
			float[] before = reels.Select(r => r.ScrollView.transform.localPosition.y).ToArray();
			Act(14, 4, "{\"code\":0,\"isonce\":true,\"reward\":{\"id\":6,\"count\":1}}");
			Assert.Equal("20", slot.CostGoldLabel.text);                         // the day's free spin is used
			// A tank id ending in 6 is the top prize: the three reels stop on its type, the tank's.
			Assert.True(Game.TickUntil(() => Tipped("GetGoodsTips Heavy Tank 1"), 300));
			float[] moved = reels.Select((r, i) => before[i] - r.ScrollView.transform.localPosition.y).ToArray();
			Assert.True(moved[0] > 0);
			// The top prize lines all three reels up, so each has moved the same positive
			// distance.
			Assert.Equal(new[] { moved[0], moved[0] }, new[] { moved[1], moved[2] });
			Game.Push(new SCGoldChange { Gold = 100 });
			since = Game.SentCount;
			Game.Click(slot.TenTimesButton);                                           // 180 gold: offers a recharge instead
			// 180 needed against 100 owned leaves a shortfall of 80.
			Assert.Equal("goldNotEnoughTips 180 100 80", PopupManager.Instance.TwoButtonPopup.mDescLabel.text);
			PopupManager.Instance.HidePopup(PopupType.TwoButton);
			UIManager.Instance.ShowUI(UIType.Main);
			// A click on the screen once the first reel has landed stops the spin: that reel stays on its symbol.
			OpenActivity(14);                                                          // the reels are built afresh
			// The first reel of the rebuilt screen is the one checked to stand still.
			SlotRowGO reel = slot.GetComponentsInChildren<SlotRowGO>().First();
			Game.Click(slot.LotteryButton);
			Act(14, 4, "{\"code\":0,\"isonce\":true,\"reward\":{\"id\":6,\"count\":1}}");
			float y = float.NaN;
			// y starts as NaN, so the first comparison is false. Each later call compares the
			// previous height with the new one, storing the new one, and is true once the reel has
			// not moved between two ticks.
			Assert.True(Game.TickUntil(() => y == (y = reel.ScrollView.transform.localPosition.y), 300));   // it stands still
			Assert.True(slot.HighestSprite.gameObject.activeSelf);                  // the others still turn
			Game.Click(slot.HighestSprite);
			// The stopped reel keeps its height after the click.
			Assert.Equal(y, reel.ScrollView.transform.localPosition.y);
			UIManager.Instance.ShowUI(UIType.Main);
		}

		[Fact]
		public void ExploreForTreasure()
		{
			Boot();
			// An exploring state with a free explore and a score of 5. The dates fill the activity
			// range and the award range.
			Act(18, 1, "{\"bg_time\":\"5-1\",\"rd_time\":\"5-6\",\"ed_time\":\"5-7\",\"state\":1,\"can_free\":true,\"score\":5}");
			OpenActivity(18);
			UIKafkaTreasure treasure = UIManager.Instance.KafkaTreasureUI;
			Assert.True(UIManager.Instance.IsShow(UIType.KafkaTreasure));
			Assert.False(treasure.RankingContentSprite.gameObject.activeInHierarchy);                   // the explore tab shows
			Assert.Equal(new[] { "5-1-5-6", "5-6-5-7", "5" }, new[] { treasure.ActivityTimeLabel.text, treasure.AwardTimeLabel.text, treasure.OwnGoodsLabel.text });
			int since = Game.SentCount;
			Game.Click(treasure.OnceExploreButton);                                    // free
			Assert.Equal("18/1801 ", SentAct(since));
			// The reply's all_score of 35 replaces the shown score, and the result popup opens.
			Act(18, 1805, "{\"code\":0,\"all_score\":35,\"list\":[{\"index\":1,\"score\":30}]}");
			Assert.Equal("35", treasure.OwnGoodsLabel.text);
			Assert.True(PopupManager.Instance.IsShow(PopupType.KafkaPart));
			PopupManager.Instance.HidePopup(PopupType.KafkaPart);
			Act(18, 7, "{}");                                                     // the activity closes
			// After the close message, the activity has no entry on the activity screen.
			Assert.Null(UIManager.Instance.ActivityNoticeUI.GetActivityItem(18));
			UIManager.Instance.ShowUI(UIType.Main);
		}

		[Fact]
		public void TheSupplyGiftWaitsForTheBase()
		{
			Boot();
			UIManager.Instance.ShowUI(UIType.Main);
			Game.Click(Main + "mChangeSceneButton");
			// Switches to the world scene before the gift arrives.
			Assert.True(Game.TickUntil(() => Scene.SceneManager.Instance.CurrSceneType == Scene.SceneType.World && !PopupManager.Instance.IsShow(PopupType.ChangeScene)));
			Act(10, 1, "{\"state\":1,\"sub_state\":1,\"items\":[{\"id\":1,\"count\":2}],\"tanks\":[],\"gold\":0}");
			// A gift that arrives in the world scene is not shown there.
			Assert.False(PopupManager.Instance.IsShow(PopupType.NewbieGift));
			Game.Click(Main + "mChangeSceneButton");
			// Returning to the base shows the waiting gift.
			Assert.True(Game.TickUntil(() => Scene.SceneManager.Instance.CurrSceneType == Scene.SceneType.Base && PopupManager.Instance.IsShow(PopupType.NewbieGift)));
			PopupNewbieGift gift = PopupManager.Instance.NewbieGiftPopup;
			Assert.Equal(new[] { "Supply Gift", "Supplies to catch up on power" }, new[] { gift.TitleLabel.text, gift.DescLabel.text });
			int since = Game.SentCount;
			Game.Click(gift.AwardButton);
			// Claiming sends message 3 with no body and closes the popup.
			Assert.Equal("10/3 ", SentAct(since));
			Assert.False(PopupManager.Instance.IsShow(PopupType.NewbieGift));
		}

		[Fact]
		public void ClaimTheRechargeSignInReward()
		{
			Boot();
			// Activity info with the claim not yet possible.
			Act(19, 1, "{\"bg_time\":\"5-1\",\"ed_time\":\"5-7\",\"doing_days\":3,\"reward\":{\"items\":[],\"tanks\":[],\"gold\":100},\"retroactive\":10,\"req_gold\":60,\"cur_day\":2,\"retroactive_cnt\":0,\"sign_idx\":1,\"recharges\":[60,0,0],\"can_reward\":false}");
			OpenActivity(19);
			UIRechargeReward reward = UIManager.Instance.RechargeRewardUI;
			Assert.True(UIManager.Instance.IsShow(UIType.RechargeReward));
			Assert.Equal("5-1-5-7", reward.DateLabel.text);
			Assert.False(reward.AwardButton.isEnabled);
			Act(19, 1903, "{\"sign_idx\":3,\"recharges\":[60,60,60],\"can_reward\":true}");   // recharged on the third day
			Assert.True(reward.AwardButton.isEnabled);
			int since = Game.SentCount;
			Game.Click(reward.AwardButton);
			Assert.Equal("19/3 ", SentAct(since));
			// Code 1 shows the activity-closed tip and leaves the button enabled. Code 0 then
			// disables it.
			Act(19, 4, "{\"code\":1}");
			Assert.True(Tipped("[ff0000]Activity closed[-]"));
			Act(19, 4, "{\"code\":0}");
			Assert.False(reward.AwardButton.isEnabled);
			UIManager.Instance.ShowUI(UIType.Main);
		}

		[Fact]
		public void ClaimASevenDaysReward()
		{
			Boot();
			Act(11, 1, "{\"state\":1,\"sub_state\":0,\"time\":3600,\"complate_rate\":1,\"reward_rate\":0,\"reward\":[]}");
			OpenActivity(11);
			Assert.True(UIManager.Instance.IsShow(UIType.SevenDaysAward));
			UI7DaysAwardItem[] days = UIManager.Instance.SevenDaysAwardUI.GetComponentsInChildren<UI7DaysAwardItem>(true).OrderBy(d => d.CurLvlRewardInfo.Idx).ToArray();
			Assert.True(days[0].CanAward);                                        // bit 1 of the completion mask
			Assert.False(days[1].CanAward);
			Game.Click(days[0].mAwardButton);
			// The gold reward is picked first; the request goes out only after the two-button
			// confirm.
			Game.Click(Popups + "PopupAwardSelect(Clone)/mAwardGoldButton");
			int since = Game.SentCount;
			Game.Click(Popups + "PopupTwoButton(Clone)/mComfirmButton");
			Assert.Equal("11/3 {\"reward_type\":1,\"index\":1}", SentAct(since));
			Act(11, 4, "{\"code\":0,\"reward_type\":1,\"index\":1}");
			Assert.False(days[0].CanAward);                                       // claimed
			// A mask of 3 has bits 1 and 2 set, so day 2 becomes claimable while day 1 stays
			// claimed.
			Act(11, 5, "{\"complate_rate\":3}");
			Assert.True(days[1].CanAward);
			UIManager.Instance.ShowUI(UIType.Main);
		}

		[Fact]
		public void OpenTheLegionPowerRace()
		{
			Boot();
			Act(26, 1, "{}");                                                     // no C# activity: only the Lua handler hears it
			UIManager.Instance.ShowUI(UIType.GuildPowerRace);
			UIGuildPowerRace race = UIManager.Instance.GuildPowerRaceUI;
			// The race screen opens on its introduction content.
			Assert.True(race.IntroduceContentSprite.gameObject.activeSelf);
			Game.Click("UI Root/UIManager/UIGuildPowerRace(Clone)/CloseButton");
			// Closing the race screen returns to the activity screen.
			Assert.True(UIManager.Instance.IsShow(UIType.ActivityNotice));
			UIManager.Instance.ShowUI(UIType.Main);
		}
	}
}
