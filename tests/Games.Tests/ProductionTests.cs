/*
 * Drives the production, refit, workshop, role and buff screens of the booted game through their
 * UI paths. It pushes server messages the way the server would and checks both the labels and the
 * requests the client sends. Each test starts from Base, which boots and pushes a buildings
 * snapshot. Before each click a test reads Game.SentCount, so the following Game.Sent looks only
 * at what that click produced, and the server's answer is pushed right after. Several tests close
 * the screens they opened and push item counts or resources back before ending.
 */
using Data;
using packet;
using UILogic;
using UnityEngine;
using Xunit;
using Assert = Xunit.Assert;

namespace Games.Tests
{
	public class ProductionTests
	{
		/// <summary>
		/// Root of the UI hierarchy in the form GameObject.Find takes. The screen prefixes below
		/// add the instantiated clone's name and a trailing slash, so child names can be appended
		/// directly.
		/// </summary>
		const string Ui = "UI Root/UIManager/";
		const string Tanks = Ui + "UIProduceTanks(Clone)/";
		const string Shop = Ui + "UIDeviceWorkshop(Clone)/";

		/// <summary>The server's base snapshot (command center, tank factory 1, refit factory, device workshop at level 1), then the main screen as the game's Lua shows it.</summary>
		static void Base()
		{
			Game.Boot();
			// Indexes 7, 9 and 11 are the cells the tests refer to later. For example, the
			// SCTroopsProduceBack replies with CellID 7 land on the factory pushed here.
			Game.Push(Game.Buildings(new SCRoleBuildsInfo.Build { Index = 7, BuildID = 701 }, new SCRoleBuildsInfo.Build { Index = 9, BuildID = 801 }, new SCRoleBuildsInfo.Build { Index = 11, BuildID = 1001 }));
			UIManager.Instance.ShowUI(UIType.Main);
		}

		/// <summary>
		/// Reads a label by its full hierarchy path. GameObject.Find returns only active objects,
		/// so a path under a hidden screen yields null and this call throws instead of returning
		/// text.
		/// </summary>
		static string Text(string path)
		{
			return GameObject.Find(path).GetComponent<UILabel>().text;
		}

		[Fact]
		public void ProduceTanksInTheIdleFactoryAndCancel()
		{
			Base();
			UIManager.Instance.ProduceTanksUI.ShowIdleTankFact();
			string item = Tanks + "mProduceTableScript/Table/UITankProduceInfoItem(Clone)/";
			Assert.Equal("Destroyer", Text(item + "mNameLabel"));
			// 10 s over (1 + factory level bonus 1.0 + VIP 0); the count is capped at ProduceTankMostCount.
			Assert.Equal("5s", Text(item + "mProduceTimeLabel"));
			// The count of 100 at 5s each gives 500 s, which the total label shows as 8m20s.
			Assert.Equal("100", Text(item + "mSumCountLabel"));
			Assert.Equal("8m20s", Text(item + "mSumProduceTimeLabel"));
			int since = Game.SentCount;
			Game.Click(item + "mProduceButton");
			CSTroopsProduce produce = Game.Sent<CSTroopsProduce>(since);
			// Factory index, tank id and capped count are compared as one array, so a failure
			// shows all three values at once.
			Assert.Equal(new uint[] { 0, 1, 100 }, new[] { produce.FactoryIndex, produce.TankID, produce.Count });

			// The server's acceptance assigns queue index 3, and the cancel request below must
			// echo that index.
			Game.Push(new SCTroopsProduceBack { CellID = 7, TankID = 1, Count = 100, Index = 3, SurplusTime = 500 });
			Assert.Single(RoleQueuesData.Instance.GetProductionList1());
			string row = Tanks + "mProductionGridScript/Grid/ProductionTankItem1/";
			Assert.Equal("x100", Text(row + "mCountLabel"));
			Assert.True(GameObject.Find(Tanks + "mProductionContentSprite").activeSelf);

			since = Game.SentCount;
			// Cancelling first opens a two-button popup; the request goes out only after the
			// confirm click.
			Game.Click(row + "mCancelButton");
			Game.Click("UI Root/PopupManager/PopupTwoButton(Clone)/mComfirmButton");
			CSTroopsProduceCancel cancel = Game.Sent<CSTroopsProduceCancel>(since);
			Assert.Equal(3u, cancel.Index);
			// The cancel reply names the same cell and queue index. After it, the queue is empty
			// and the tips sprite shows again.
			Game.Push(new SCTroopsProdeceCancelBack { CellID = 7, Index = 3 });
			Assert.Empty(RoleQueuesData.Instance.GetProductionList1());
			Assert.True(GameObject.Find(Tanks + "mProduceTipsSprite").activeSelf);
			Game.Click(Tanks + "mCloseButton");
		}

		[Fact]
		public void SpeedUpTheSecondFactoryWithAnItem()
		{
			Base();
			// A second buildings snapshot adds a factory at Index 8, so TankFact2 has a building
			// to open and CellID 8 has a queue to fill.
			Game.Push(Game.Buildings(new SCRoleBuildsInfo.Build { Index = 7, BuildID = 701 }, new SCRoleBuildsInfo.Build { Index = 8, BuildID = 701 }));
			// Three of item 1 give the speed-up popup an item to offer.
			Game.Push(new SCRoleItemAdd { Items = { new SCRoleItemInfo.Item { ID = 1, Count = 3 } } });
			Global.ShowBuildingUI(EBuildingIndex.TankFact2);
			Game.Push(new SCTroopsProduceBack { CellID = 8, TankID = 1, Count = 10, Index = 9, SurplusTime = 900 });
			string row = Tanks + "mProductionGridScript/Grid/ProductionTankItem1/";
			Game.Click(row + "mQuickenButton");
			PopupSpeed speed = PopupManager.Instance.SpeedPopup;
			// UICamera.Click returns whether the click reached a handler. Selecting the first
			// offered item must happen before OK is pressed.
			Assert.True(UICamera.Click(speed.uiGrid.GetComponentsInChildren<UISpeedItem>()[0].itemObj));
			int since = Game.SentCount;
			Assert.True(UICamera.Click(speed.okBtn));
			Assert.Equal(9u, Game.Sent<CSTroopProQuickenByItem>(since).Index);
			Game.Push(new SCTroopProQuickenByItemBack { Index = 9, SurplusTime = 300 });
			Assert.False(PopupManager.Instance.IsShow(PopupType.Wait));
			// The 300 s left after the speed-up is shown as 5m.
			Assert.Equal("5m", Text(row + "mSurplusTimeLabel"));
			// The queue entry is cancelled so the factory is left empty before the screen closes.
			Game.Push(new SCTroopsProdeceCancelBack { CellID = 8, Index = 9 });
			Game.Click(Tanks + "mCloseButton");
		}

		[Fact]
		public void RefitTanksInTheRefitFactory()
		{
			Base();
			// Five idle tank 1 give the refit recipe its input.
			Game.Push(new SCTroopChange { Type = SCTroopChange.TroopType.Idle, ID = 1, Count = 5 });
			Global.ShowBuildingUI(EBuildingIndex.RefitFactory);
			UIManager.Instance.ProduceTanksUI.ShowRefitTab(ETankFactTab.Produce);
			string item = Tanks + "mProduceTableScript/Table/UITankProduceInfoItem(Clone)/";
			// Refitting tank 2 uses one tank 1 each: five owned allow five.
			Assert.Equal("Tank", Text(item + "mNameLabel"));
			Assert.Equal("5", Text(item + "mSumCountLabel"));
			Assert.Equal("5", Text(item + "mReqTankGO/mReqResLabel"));
			int since = Game.SentCount;
			Game.Click(item + "mProduceButton");
			CSTroopRefit refit = Game.Sent<CSTroopRefit>(since);
			// ID 2 is the refitted tank; count 5 is capped by the five tank 1 owned.
			Assert.Equal(new uint[] { 2, 5 }, new[] { refit.ID, refit.Count });
			Game.Push(new SCTroopRefitBack { ID = 2, Count = 5, Index = 4, AllTime = 100 });
			// Refit orders go to the refit list, not production list 1, and keep the count from
			// the server's reply.
			Assert.Equal(5u, RoleQueuesData.Instance.GetRefitList()[0].QData.Count);
			Assert.Equal("x5", Text(Tanks + "mProductionGridScript/Grid/ProductionTankItem2/mCountLabel"));
			Game.Click(Tanks + "mCloseButton");
		}

		[Fact]
		public void MakePropsInTheDeviceWorkshop()
		{
			Base();
			Global.ShowBuildingUI(EBuildingIndex.DeviceWorkshop);
			UIDeviceWorkshop shop = UIManager.Instance.DeviceWorkshopUI;
			// The workshop lists two recipes: an open one and one locked behind VIP.
			Assert.Equal(2, shop.GetPropCreateInfoItemList().Count);
			UIPropCreateInfoItem item = shop.GetPropCreateInfoItemList()[0];
			// 1000 amethyst at 100 each.
			Assert.Equal("Skill Book", item.mNameLabel.text);
			Assert.Equal("10", item.mSumCountLabel.text);
			Assert.Equal("10m", item.mSumProduceTimeLabel.text);
			Assert.Equal("ownItemCount1", item.mOwnCountLabel.text);            // the login snapshot's skill book
			// The own-count label follows SCRoleItemChange live. The next push restores the count
			// to one for the rest of the test.
			Game.Push(new SCRoleItemChange { ID = 3, Count = 3 });
			Assert.Equal("ownItemCount3", item.mOwnCountLabel.text);
			Game.Push(new SCRoleItemChange { ID = 3, Count = 1 });
			// The second needs VIP 1 and two skill books each.
			UIPropCreateInfoItem locked = shop.GetPropCreateInfoItemList()[1];
			Assert.True(locked.mReqVipLabel.gameObject.activeSelf);
			Assert.False(locked.mProduceButton.isEnabled);
			int since = Game.SentCount;
			// The path resolves to the first recipe's button, which is the one enabled here.
			Game.Click(Shop + "mCreateTable/UIPropCreateInfoItem(Clone)/mProduceButton");
			CSProEquip pro = Game.Sent<CSProEquip>(since);
			// Recipe index 1 and the full count of 10 shown in the sum label.
			Assert.Equal(new uint[] { 1, 10 }, new[] { pro.ProIdx, pro.Cnt });
			Game.Push(new SCProEquipBack { Idx = 6, ProIdx = 1, Cnt = 10, SurplusTime = 600 });
			Assert.Single(RoleQueuesData.Instance.GetCreatePropList());
			Assert.True(shop.mProductionContentSprite.gameObject.activeSelf);
			Assert.Equal("x10", Text(Shop + "mProductionGrid/UIProductionPropItem(Clone)/mCountLabel"));
			Game.Click(Shop + "mCloseButton");
		}

		[Fact]
		public void RaiseTheCommanderLevelBuyEnergyAndDecorate()
		{
			Base();
			string role = Ui + "UIRoleInfo(Clone)/";
			Game.Click(Ui + "UIMain(Clone)/mRoleInfoGO");
			Assert.Equal("CmdStrLv.1", Text(role + "mCmdLvlLabel"));
			// Row 5 is one of the building rows on the role screen.
			Assert.False(UIManager.Instance.RoleInfoUI.mBuildGridScript.ItemList.Find(i => i.CellID == 5).mSurplusTimeLabel.gameObject.activeInHierarchy);   // an idle building's row shows no countdown
			// Commander level 2 needs role level 2 and a command book.
			Game.Push(new SCLvlUp { Lvl = 2 });
			Game.Push(new SCRoleItemChange { ID = 2, Count = 1 });
			int since = Game.SentCount;
			Game.Click(role + "mCmdUpgradeButton");
			Game.Sent<CSCommandUp>(since);
			// The label is checked only after both the success reply and the level change have
			// been pushed.
			Game.Push(new SCCommandUpBack { Code = SCCommandUpBack.ErrorCode.Success });
			Game.Push(new SCRoleCommandLvlChange { Lvl = 2 });
			Assert.Equal("CmdStrLv.2", Text(role + "mCmdLvlLabel"));

			since = Game.SentCount;
			Game.Click(role + "mBuyEnergyButton");
			// Buying energy also asks for confirmation before CSBuyEnergy is sent.
			Game.Click("UI Root/PopupManager/PopupTwoButton(Clone)/mComfirmButton");
			Game.Sent<CSBuyEnergy>(since);
			Game.Push(new SCBuyEnergyBack { Code = SCBuyEnergyBack.ErrorCode.NoError });
			Game.Push(new SCEnergyChange { Energy = 25 });
			Assert.Equal(1u, RoleBaseData.Instance.EnergyBuyCount);
			// The label shows the pushed energy of 25 against a shown cap of 20.
			Assert.Equal("25/20", Text(role + "mEnergyLabel"));

			// The prestige button opens the decorate screen that the next clicks use.
			Game.Click(role + "mPrestigeUpgradeButton");
			since = Game.SentCount;
			Game.Click(Ui + "UIDecorate(Clone)/mGrid/DecorateItem2/mAddDecorateButton");
			Game.Click("UI Root/PopupManager/PopupTwoButton(Clone)/mComfirmButton");
			// Decoration 2 is the second row's add button.
			Assert.Equal(2u, Game.Sent<CSDecorate>(since).ID);
			Game.Push(new SCDecorateBack { Code = SCDecorateBack.ErrorCode.Success });
			// After the success reply, the check falls on the first row's add button, not the one
			// just clicked.
			Assert.False(GameObject.Find(Ui + "UIDecorate(Clone)/mGrid/DecorateItem1/mAddDecorateButton").GetComponent<UIButtonEx>().isEnabled);
			Game.Click(Ui + "UIDecorate(Clone)/mCloseButton");
			Game.Click(role + "mCloseButton");
		}

		[Fact]
		public void BuyAndUseABuff()
		{
			Base();
			Game.PushGuideStep(100);                                      // past the guide, a count to pick
			Game.Click(Ui + "UIMain(Clone)/mBuffInfoSprite");
			string item = Ui + "UIBuffInfo(Clone)/mTable/UIBuffGoodsItem(Clone)/";
			Assert.Equal("Attack +10%", Text(item + "mDescLabel"));
			Assert.Equal("40", Text(item + "mBuffGoodsGOArray0/mPriceLabel"));
			Assert.Equal("Owned: 1", Text(item + "mBuffGoodsGOArray0/mOwnCountLabel"));
			// The login snapshot's one boost is used; once it is gone the row offers to buy and use.
			int since = Game.SentCount;
			Game.Click(item + "mBuffGoodsGOArray0/mUseButton");
			CSItemUse use = Game.Sent<CSItemUse>(since);
			// Item 9, one of it, from the snapshot's single boost.
			Assert.Equal(new uint[] { 9, 1 }, new[] { use.ID, use.Count });
			Game.Push(new SCItemUseBack { Code = SCItemUseBack.ErrorCode.Success, ID = 9 });
			// A count of 0 for item 9 makes the row offer buy-and-use instead of use.
			Game.Push(new SCRoleItemChange { ID = 9, Count = 0 });
			since = Game.SentCount;
			Game.Click(item + "mBuffGoodsGOArray0/mBuyAndUseButton");
			Assert.Equal("Spend 40 gold to buy 1 Attack Boost?", Text("UI Root/PopupManager/PopupBuyCountComfirm(Clone)/m_NoticeLabel"));
			Game.Click("UI Root/PopupManager/PopupBuyCountComfirm(Clone)/m_ComfirmButton");
			CSBuyAndUse buy = Game.Sent<CSBuyAndUse>(since);
			// Shop index 5 and count 1, as named in the confirmation text.
			Assert.Equal(new uint[] { 5, 1 }, new[] { buy.Idx, buy.Count });
			Game.Push(new SCBuyAndUseBack { Code = SCBuyAndUseBack.ErrorCode.NoError });
			Game.Push(new SCBuffTimeBegin { EffectID = 1, Sec = 3600 });
			Game.Tick(40);
			// Forty ticks take a second or two off the 3600 s buff. The label is therefore matched
			// against 59m58s or 59m59s rather than one fixed value.
			Assert.Matches("^59m5[89]s$", Text(item + "mBuffTimeLabel"));
			Game.Push(new SCBuffTimeEnd { EffectID = 1 });
			// Ending the buff empties the countdown label.
			Assert.Equal("", Text(item + "mBuffTimeLabel"));
			Game.Click(Ui + "UIBuffInfo(Clone)/mCloseButton");
		}

		[Fact]
		public void TheTankCountFollowsTheScarcestResourceAndARefusedOrderQueuesNothing()
		{
			Base();
			UIManager.Instance.ProduceTanksUI.ShowFact1Tab(ETankFactTab.Produce);
			string item = Tanks + "mProduceTableScript/Table/UITankProduceInfoItem(Clone)/";
			// 25 DU at 10 a tank allow 2: 200 iron and twice 5s.
			Game.Push(new SCResourceChange { Iron = 100000, Nickel = 100000, HeavyOil = 100000, DU = 25, Amethyst = 1000 });
			// 25 DU divided by 10 per tank, rounded down, gives 2 tanks. That makes 2 × 100 = 200
			// iron and 2 × 5 s = 10 s.
			Assert.Equal("2", Text(item + "mSumCountLabel"));
			Assert.Equal("200", Text(item + "mReqIronGO/mReqResLabel"));
			Assert.Equal("10s", Text(item + "mSumProduceTimeLabel"));
			// Below one tank's cost: the order is off, the cost of one shows and the shortfall is red.
			Game.Push(new SCResourceChange { Iron = 100000, Nickel = 100000, HeavyOil = 100000, DU = 5, Amethyst = 1000 });
			Assert.Equal("10", Text(item + "mReqDUGO/mReqResLabel"));
			Assert.Equal("[ff0000]5", Text(item + "mReqDUGO/mOwnResLabel"));
			Assert.False(GameObject.Find(item + "mProduceButton").GetComponent<UIButtonEx>().isEnabled);
			// A refusal with WaitListFull adds nothing to the queue, even though cell, tank, count
			// and index are filled in.
			Game.Push(new SCTroopsProduceBack { Code = SCTroopsProduceBack.ErrorCode.WaitListFull, CellID = 7, TankID = 1, Count = 1, Index = 9 });
			Assert.Empty(RoleQueuesData.Instance.GetProductionList1());
			// Ample DU is pushed back before closing.
			Game.Push(new SCResourceChange { Iron = 100000, Nickel = 100000, HeavyOil = 100000, DU = 10000, Amethyst = 1000 });
			Game.Click(Tanks + "mCloseButton");
		}

		[Fact]
		public void ASkillRisesWithABookBelowItsLimit()
		{
			Base();
			// The login snapshot: skills 1 (level 0) and 2 (level 5), then the items with one skill book.
			UIRoleInfo role = UIManager.Instance.RoleInfoUI;
			Game.Click(Ui + "UIMain(Clone)/mRoleInfoGO");
			// Toggle 1 is the skills tab.
			Assert.True(UICamera.Click(role.mTabs.ToggleArray[1].gameObject));
			Assert.Equal("curOwnSkillBookCount Skill Book 1", role.mOwnSkillBookLabel.text);
			UISkillItem armor = role.mSkillGridScript.ItemList[0];
			UISkillItem speed = role.mSkillGridScript.ItemList[1];
			Assert.True(armor.mUpgradeButton.isEnabled);
			// Level 5 is the limit of skill 2.
			Assert.False(speed.mUpgradeButton.isEnabled);
			int since = Game.SentCount;
			// The upgrade button is clicked through its full hierarchy path, built by GamePath.
			Game.Click(GamePath(armor.mUpgradeButton.transform));
			Assert.Equal(1u, Game.Sent<CSSkillUp>(since).SkillID);
			Game.Push(new SCRoleSkillLvlChange { ID = 1, Lvl = 1 });
			// Taking away the last skill book disables the upgrade button, even though level 1 is
			// below the limit.
			Game.Push(new SCRoleItemChange { ID = 3, Count = 0 });
			Assert.Equal("Tank ArmorLv.1", armor.mLvlLabel.text);
			Assert.False(armor.mUpgradeButton.isEnabled);
			// The skill book count is restored to one before closing.
			Game.Push(new SCRoleItemChange { ID = 3, Count = 1 });
			Game.Click(Ui + "UIRoleInfo(Clone)/mCloseButton");
		}

		/// <summary>
		/// Builds a slash-separated path from the root down to t by recursing through the parents,
		/// giving the same form as the literal paths Game.Click takes elsewhere.
		/// </summary>
		static string GamePath(Transform t)
		{
			return t.parent == null ? t.name : GamePath(t.parent) + "/" + t.name;
		}
	}
}
