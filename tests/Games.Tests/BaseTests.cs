/*
 * Drives the base scene's building, resource, science and speed-up screens, and the time, amount
 * and cost helpers in Global. Most tests start with Base, which boots, makes sure the base scene
 * is showing, and pushes a building snapshot and a matching timer sync for the command center at
 * index 5 and the science center at index 6. The tests then click screens, read labels, check the
 * requests through Game.SentCount and Game.Sent, and check the client data after pushed replies.
 * Refusals are checked through fly tips, whose text Tipped must match exactly.
 */
using System.Linq;
using Data;
using Logic;
using packet;
using UILogic;
using UnityEngine;
using Xunit;

namespace Games.Tests
{
	public class BaseTests
	{
		/// <summary>
		/// Scene path prefixes of the command center and main screen instances.
		/// </summary>
		const string Cmd = "UI Root/UIManager/UICmdCenter(Clone)/";
		const string Main = "UI Root/UIManager/UIMain(Clone)/";

		/// <summary>The server's base snapshot and its timer sync: command center (501, or the given id) and science center at level 1.</summary>
		static void Base(uint cmdCenterId = 501, uint state = 0, long all = 0, long surplus = 0)
		{
			Game.Boot();
			// Entering the game takes the player to the base (NewbieGuide.OnEnterGame); from the world map, the main screen's switch does.
			if (Scene.SceneManager.Instance.CurrSceneType == Scene.SceneType.World)
				UIManager.Instance.MainUI.EnterBaseShowMain();
			Assert.True(Game.TickUntil(() => Scene.SceneManager.Instance.CurrSceneType == Scene.SceneType.Base));
			// The state, total and remaining time go both into the snapshot and into the timer
			// sync for index 5, so the two agree. For example, Base(501, 1, 600, 500) gives an
			// upgrade that has 500 of its 600 s left.
			SCRoleBuildsInfo info = Game.Buildings(new SCRoleBuildsInfo.Build { Index = 5, BuildID = cmdCenterId, State = state, AllTime = all, SurplusTime = surplus }, new SCRoleBuildsInfo.Build { Index = 6, BuildID = 601 });
			SCBuildingTimerInfo timers = new SCBuildingTimerInfo();
			timers.Builds.Add(new SCBuildingTimerInfo.Build { Index = 5, State = (SCBuildingTimerInfo.BuildState)state, AllTime = all, SurplusTime = surplus });
			timers.Builds.Add(new SCBuildingTimerInfo.Build { Index = 6 });
			Game.Push(info);
			Game.Push(timers);
		}

		static string Text(string path)
		{
			return GameObject.Find(path).GetComponent<UILabel>().text;
		}

		/// <summary>
		/// Exact match against the fly-tip items under the simple fly-tips popup; the true argument
		/// includes inactive items, so a tip that has been deactivated still counts.
		/// </summary>
		static bool Tipped(string text)
		{
			return PopupManager.Instance.SimpleFlyTipsPopup.GetComponentsInChildren<UIFlyTipsItem>(true).Any(t => t.mTipsLabel.text == text);
		}

		[Fact]
		public void UpgradeAndCancelTheCommandCenter()
		{
			Base();
			Global.ShowBuildingUI(EBuildingIndex.CmdCenter);
			Assert.Equal("Command CenterLv.1", Text(Cmd + "mLvlLabel"));
			int since = Game.SentCount;
			// The request names cell 5, index 0 and building 501. A success reply with 600 s puts
			// the command center into its level-up state, and the time label reads 10m.
			Game.Click(Cmd + "mUpgradeButton");
			CSBuildingUp up = Game.Sent<CSBuildingUp>(since);
			Assert.Equal(new uint[] { 5, 0, 501 }, new[] { up.CellID, up.Index, up.BuidingID });
			Game.Push(new SCBuildingUpBack { Code = SCBuildingUpBack.ErrorCode.Success, CellID = 5, Time = 600 });
			Assert.Equal(BuildState.BuildState_LevelUp, RoleBuildsData.Instance.GetBuildData(EBuildingIndex.CmdCenter).State);
			Assert.Equal("10m", Text(Cmd + "mUpgradeTimeLabel"));

			// Cancelling goes through the two-button confirm, so SentCount is taken after the
			// first click and the request is checked after the confirm.
			Game.Click(Cmd + "mCancelUpgradeButton");
			since = Game.SentCount;
			Game.Click("UI Root/PopupManager/PopupTwoButton(Clone)/mComfirmButton");
			Assert.Equal(5u, Game.Sent<CSBuildingUpCancel>(since).CellID);
			Game.Push(new SCBuildingUpCancelBack { Code = SCBuildingUpCancelBack.ErrorCode.Success, CellID = 5 });
			Assert.Equal(BuildState.BuildState_Idle, RoleBuildsData.Instance.GetBuildData(EBuildingIndex.CmdCenter).State);
			Assert.True(GameObject.Find(Cmd + "mUpgradeButton").activeSelf);
			Assert.False(UIManager.Instance.CmdCenterUI.mUpgradeSurplusTimeLabel.gameObject.activeInHierarchy);   // no countdown left after the cancel

			// An upgrade refused with ResNotEnough must tip the resource text and leave the
			// building idle.
			Game.Push(new SCBuildingUpBack { Code = SCBuildingUpBack.ErrorCode.ResNotEnough, CellID = 5, Time = 0 });
			Assert.True(Tipped("[ff0000]Not enough resources[-]"));
			Assert.Equal(BuildState.BuildState_Idle, RoleBuildsData.Instance.GetBuildData(EBuildingIndex.CmdCenter).State);
			Game.Click(Cmd + "mCloseButton");
		}
		[Fact]
		public void PlaceAResourceBuilding()
		{
			Base();
			// The server's snapshot of the resource plots: three common and one DU plot open, an iron mine on cell 1.
			Game.Push(new SCRoleResBuildInfo { BaseCount = 3, TiCount = 1, Builds = { new SCRoleResBuildInfo.ResBuild { Index = 1, Pos = 1, BuildID = 101 } } });
			// The base is built again with it: to the world and back with the main screen's switch.
			UIManager.Instance.ShowUI(UIType.Main);
			// Each switch waits until the scene has changed and the change-scene popup is gone
			// before the next step, so the return click and the checks run on the finished scene.
			Game.Click(Main + "mChangeSceneButton");
			Assert.True(Game.TickUntil(() => Scene.SceneManager.Instance.CurrSceneType == Scene.SceneType.World && !PopupManager.Instance.IsShow(PopupType.ChangeScene)));
			Game.Click(Main + "mChangeSceneButton");
			Assert.True(Game.TickUntil(() => Scene.SceneManager.Instance.CurrSceneType == Scene.SceneType.Base && UIManager.Instance.IsShow(UIType.Main) && !PopupManager.Instance.IsShow(PopupType.ChangeScene)));
			// The iron mine from the snapshot, building 101 on cell 1, must have a model after the
			// base is built again.
			Assert.True(ResAreaBuildingManager.Instance.GetBuilding(1).BuildingModel.ExistsModel);

			// A tap on the empty cell 2 of the base's resource area opens the build screen for that cell.
			UICamera.Click(ResAreaBuildingManager.Instance.GetBuilding(2).gameObject);
			Assert.True(Game.TickUntil(() => UIManager.Instance.IsShow(UIType.BuildRes)));
			int since = Game.SentCount;
			Game.Click(UIManager.Instance.BuildResUI.GetBuildResItem(2).mBuildButton);     // a nickel mine
			CSResBuildCreate create = Game.Sent<CSResBuildCreate>(since);
			// Building 201 for cell 2; code 4 is the refusal that the test expects to be tipped as
			// missing resources.
			Assert.Equal((201u, 2u), (create.BuidingID, create.Pos));
			Game.Push(new SCResBuildCreateBack { Code = 4 });
			Assert.True(Tipped("[ff0000]Not enough resources[-]"));

			// On the plots screen, the plot tapped gets the building.
			Game.Push(new SCRoleBuildTimerInfo());                      // the server's timer sync lays out the plots
			UIManager.Instance.ResBuildAreaUI.ShowTab(EBuildAreaTab.BaseRes);
			// ElementAt(1) takes the second idle plot, not the first.
			UIResItem plot = UIManager.Instance.ResBuildAreaUI.GetBaseResItemList().Where(i => i.ItemState == (uint)EResItemState.Idle).ElementAt(1);
			Game.Click(plot.mResItemSprite);
			Assert.True(UIManager.Instance.IsShow(UIType.BuildRes));
			UIBuildResItem nickel = UIManager.Instance.BuildResUI.GetBuildResItem(2);
			// The nickel mine's build time of 60 s is expected to read 1m.
			Assert.Equal("1m", nickel.mBuildSumTimeLabel.text);
			// Refused, the plot can be tapped again.
			Game.Click(nickel.mBuildButton);
			Game.Push(new SCResBuildCreateBack { Code = 4 });
			UIManager.Instance.ResBuildAreaUI.ShowTab(EBuildAreaTab.BaseRes);
			Game.Click(plot.mResItemSprite);
			Assert.True(UIManager.Instance.IsShow(UIType.BuildRes));
			since = Game.SentCount;
			Game.Click(nickel.mBuildButton);
			Assert.Equal(201u, Game.Sent<CSResBuildCreate>(since).BuidingID);
			// The success reply places building 201 at index 2 and pos 3 with 60 s. The plot then
			// holds id 201 in the built state, a model appears at cell 3, the wait popup is gone,
			// and the main screen shows.
			Game.Push(new SCResBuildCreateBack { Code = 0, BuildingID = 201, Index = 2, Pos = 3, Time = 60 });
			Assert.Equal((201u, (uint)EResItemState.AlreadyBuild), (plot.ID, plot.ItemState));
			Assert.True(ResAreaBuildingManager.Instance.GetBuilding(3).BuildingModel.ExistsModel);
			Assert.False(PopupManager.Instance.IsShow(PopupType.Wait));
			Assert.True(UIManager.Instance.IsShow(UIType.Main));

			// Tapped while it is built, the building shows its countdown and speed-up; the finish updates its entry.
			UICamera.Click(ResAreaBuildingManager.Instance.GetBuilding(3).gameObject);
			UIResBuilding building = UIManager.Instance.ResBuildingUI;
			Assert.True(Game.TickUntil(() => UIManager.Instance.IsShow(UIType.ResBuilding)));
			Assert.Matches("^5[0-9]s$", building.mUpSurplusTimeLabel.text);       // of 1m, counting down
			Assert.True(building.mQuickenUpButton.gameObject.activeSelf);
			// Time-over for index 2 and pos 3 must leave exactly one finished entry with resource
			// index 2, and must hide the countdown.
			Game.Push(new SCBuildTimeOver { Index = 2, Pos = 3, NewBuildID = 201 });
			Assert.Single(RoleResBuildData.Instance.GetComBuildDataList(), d => d.ResIndex == 2);
			Assert.False(building.mUpSurplusTimeLabel.gameObject.activeInHierarchy);     // built, it shows no countdown
			Game.Click(building.mCloseButton);
			Game.Push(new SCRoleResBuildInfo { BaseCount = 4 });
		}

		[Fact]
		public void WatchResourcesOutputAndCaps()
		{
			Base();
			UIManager.Instance.ShowUI(UIType.Main);
			Game.Push(new SCStorehouseChange { Storehouse = 10000 });
			Game.Push(new SCResVolumeChange { Iron = 1000000, Nickel = 1000000, HeavyOil = 1000000, DU = 100000, Amethyst = 100000 });
			// The storehouse protects up to 10K. Iron at 1234567 is over its 1000000 cap (red,
			// 1.23M); heavy oil at 500000 is under its cap but above the protection (yellow,
			// 500K); nickel at 999 is under both, so it has no colour tag.
			Game.Push(new SCResourceChange { Iron = 1234567, Nickel = 999, HeavyOil = 500000, DU = 10000, Amethyst = 1000 });
			ResProgressScript bar = UIManager.Instance.MainUI.mResProgressScript;
			Assert.Equal("[ff0000]1.23M", bar.ResLabelArray[1].text);   // over the cap
			Assert.Equal("[ffcc00]500K", bar.ResLabelArray[2].text);    // above the depot's protection
			Assert.Equal("999", bar.ResLabelArray[3].text);             // protected
			// 500000 of a 1000000 cap gives heavy oil's bar the value 0.5.
			Assert.Equal(0.5f, bar.ResSliderArray[2].value);

			Game.Push(new SCResOutputChange { Iron = 2500, Nickel = 0, HeavyOil = 0, DU = 0, Amethyst = 0 });
			UIManager.Instance.ShowUI(UIType.DepotStore);
			Assert.Equal("StoreProtectDesc 10K", UIManager.Instance.DepotStoreUI.mSketchLabel.text);
			// Six store rows in this order; row 0 is gold, which has no goods.
			Assert.Equal(new[] { "Gold", "Amethyst", "Iron", "Heavy Oil", "Nickel", "DU" }, UIManager.Instance.DepotStoreUI.GetResStoreItemList().Select(i => i.mResNameLabel.text));
			UIResStoreItem ironRow = UIManager.Instance.DepotStoreUI.GetResStoreItemList().First(i => i.mResNameLabel.text == "Iron");
			Assert.Equal("1.23M/1M", ironRow.mResMaxCount.text);
			Assert.Contains("2500", ironRow.mResOutputLabel.text);
			Assert.Equal(new[] { "Iron Pack", "Large Iron Pack", "Huge Iron Pack" }, ironRow.mBuffGoodsGOArray.Select(g => g.mNameLabel.text));
			Assert.Empty(UIManager.Instance.DepotStoreUI.GetResStoreItemList()[0].GetComponentsInChildren<BuffGoodsGO>());   // the gold row offers top-up, no goods

			// Short of iron for the command center's upgrade: its button offers the iron goods to buy and use.
			Game.PushGuideStep(100);                                      // past the guide, a count to pick
			Game.Push(new SCResourceChange { Iron = 100, Nickel = 999, HeavyOil = 500000, DU = 10000, Amethyst = 1000 });
			Global.ShowBuildingUI(EBuildingIndex.CmdCenter);
			Game.Click(Cmd + "mResReqGO/m_ResReqIron/m_GetRequireButton");
			BuffGoodsGO[] goods = PopupManager.Instance.UpdateBuyRes.m_GoodsGOArray;
			Assert.Equal(new[] { ("Iron Pack", "10"), ("Large Iron Pack", "50"), ("Huge Iron Pack", "100") }, goods.Select(g => (g.mNameLabel.text, g.mPriceLabel.text)));
			int since = Game.SentCount;
			Game.Click(goods[1].mBuyAndUseButton);
			Game.Click("UI Root/PopupManager/PopupBuyCountComfirm(Clone)/m_ComfirmButton");
			CSBuyAndUse buy = Game.Sent<CSBuyAndUse>(since);
			// The middle pack is sent as buy index 14, with the count of 1 confirmed in the count
			// popup.
			Assert.Equal(new uint[] { 14, 1 }, new[] { buy.Idx, buy.Count });
			Game.Push(new SCBuyAndUseBack { Code = SCBuyAndUseBack.ErrorCode.NoError });
			// Iron is pushed back to 1234567 before the popups close.
			Game.Push(new SCResourceChange { Iron = 1234567, Nickel = 999, HeavyOil = 500000, DU = 10000, Amethyst = 1000 });
			Game.Click(PopupManager.Instance.UpdateBuyRes.m_CloseButton);
			Game.Click(Cmd + "mCloseButton");
			UIManager.Instance.ShowUI(UIType.Main);
		}

		[Fact]
		public void ResearchAndCancelAScience()
		{
			Base();
			// Sciences 100 and 200 are known, so research item 100 is not at its full level.
			Game.Push(new SCRoleSciencesInfo { IDs = { 100, 200 } });
			UIManager.Instance.ScienceCenterUI.ShowTab(EScienceCenterTab.Research);
			UIResearchItem item = UIManager.Instance.ScienceCenterUI.mGridScript.ItemList.First(i => i.ID == 100);
			Assert.NotEqual("scienceFullLvlTips", item.mTipsLabel.text);
			Game.Click(item.mTipsButton);                                    // the next level's requirements
			Assert.True(PopupManager.Instance.IsShow(PopupType.ResearchTips));
			Assert.False(PopupManager.Instance.ResearchTipsPopup.mFullLvlTipsLabel.gameObject.activeSelf);
			PopupManager.Instance.HidePopup(PopupType.ResearchTips);
			int since = Game.SentCount;
			Game.Click(item.mUpgradeButton);
			Assert.Equal(100u, Game.Sent<CSScienceLvlUp>(since).ID);
			// A Doing state with 120 s must take one science queue slot.
			Game.Push(new SCScienceLvlUpBack { ID = 100, State = (uint)ScienceState.Doing, AllTime = 120 });
			Assert.Equal(ScienceState.Doing, item.State);
			Assert.Equal(1u, RoleQueuesData.Instance.GetScienceQueueCount());

			Game.Click(item.mCancelButton);
			since = Game.SentCount;
			Game.Click("UI Root/PopupManager/PopupTwoButton(Clone)/mComfirmButton");
			Assert.Equal(100u, Game.Sent<CSScienceUpCancel>(since).ID);
			Game.Push(new SCScienceUpCancelBack { ID = 100 });
			Assert.Equal(ScienceState.Idle, item.State);

			// A refusal with code 4 must tip the resource text and keep the item idle.
			Game.Push(new SCScienceLvlUpBack { Code = (SCScienceLvlUpBack.Operation)4, ID = 100 });
			Assert.True(Tipped("[ff0000]Not enough resources[-]"));
			Assert.Equal(ScienceState.Idle, item.State);
			UIManager.Instance.ShowUI(UIType.Main);
		}

		[Fact]
		public void SpeedUpAnUpgradeWithItemsOrGold()
		{
			// Command center in state 1, with 600 s in all and 500 s left.
			Base(501, 1, 600, 500);
			// The timer sync refreshes every base building: the command center shows its upgrade bar.
			Assert.Contains(Object.FindObjectsOfType<UIBaseBuilding>(), b => b.m_nameLabel.text == "Command Center" && b.m_buildingUpgradeSign.activeSelf);
			Game.Push(new SCRoleItemAdd { Items = { new SCRoleItemInfo.Item { ID = 1, Count = 3 } } });
			Global.ShowBuildingUI(EBuildingIndex.CmdCenter);
			Game.Click(Cmd + "mQuickenUpgradeButton");
			PopupSpeed speed = PopupManager.Instance.SpeedPopup;
			Assert.Equal("GoldSpeedTipsStr 9", speed.desLabel.text);   // 500 s left: 9 started minutes at 1 gold

			Game.Click(speed.uiGrid.GetComponentsInChildren<UISpeedItem>()[0].itemObj.transform);
			Assert.Equal("2", speed.countLabel.text);                  // two 5-minute items cover 500 s
			Assert.Equal("ItemSpeedTimeTipsStr10m0s", speed.speedSliderLabel.text);
			int since = Game.SentCount;
			Game.Click(speed.okBtn.transform);
			CSBuildingUpQuickenByItem byItem = Game.Sent<CSBuildingUpQuickenByItem>(since);
			// The item request carries cell 5, item 1 and count 2.
			Assert.Equal(new uint[] { 5, 1, 2 }, new[] { byItem.CellID, byItem.ItemID, byItem.Count });

			// Short of gold: the popup closes on the refusal and opens again on the next try.
			ulong gold = RoleBaseData.Instance.Gold;
			// With gold at 0, the ok click shows the not-enough-gold confirm instead of a request,
			// and the speed popup is closed.
			Game.Push(new SCGoldChange { Gold = 0 });
			Game.Click(Cmd + "mQuickenUpgradeButton");
			Game.Click(speed.okBtn.transform);
			Assert.StartsWith("goldNotEnoughTips", PopupManager.Instance.TwoButtonPopup.mDescLabel.text);
			Assert.False(PopupManager.Instance.IsShow(PopupType.Speed));
			Game.Click("UI Root/PopupManager/PopupTwoButton(Clone)/mCancelButton");
			// Gold is restored, and the gold path then sends CSBuildingUpQuicken for cell 5; the
			// GoldNotEnough reply must still tip.
			Game.Push(new SCGoldChange { Gold = gold });
			Game.Click(Cmd + "mQuickenUpgradeButton");
			Assert.True(PopupManager.Instance.IsShow(PopupType.Speed));
			since = Game.SentCount;
			Game.Click(speed.okBtn.transform);
			Assert.Equal(5u, Game.Sent<CSBuildingUpQuicken>(since).CellID);
			Game.Push(new SCBuildingUpQuickenBack { Code = SCBuildingUpQuickenBack.ErrorCode.GoldNotEnough, CellID = 5 });
			Assert.True(Tipped("[ff0000]Not enough gold[-]"));
			Game.Click(Cmd + "mCloseButton");
		}

		[Fact]
		public void TimeAndAmountFormats()
		{
			Game.Boot();
			// At most the two largest units, with a zero second unit dropped: 90061 = 1d 1h 1m 1s
			// gives 1d1h, and 86400 gives 1d.
			Assert.Equal(new[] { "1d1h", "1d", "1h1m", "1h", "1m1s", "59s" }, new long[] { 90061, 86400, 3660, 3600, 61, 59 }.Select(t => Global.ToFormatTime(t)));
			// Seconds are rounded up by default (61.2 gives 1m2s, 0.3 gives 1s); with false, the
			// fraction stays (1m1.2s).
			Assert.Equal("1m2s", Global.ToFormatTimeExp(61.2));
			Assert.Equal("1m1.2s", Global.ToFormatTimeExp(61.2, false));
			Assert.Equal("1s", Global.ToFormatTimeExp(0.3));
			Assert.Equal("1HourStr1MinuteStr", Global.ToChineseFormatTime(3660));
			Assert.Equal("1DayStr", Global.ToChineseFormatTime(86400));

			ResValue value = Global.ToDownUnit(1234567);
			Assert.Equal((1.23f, "M"), (value.Val, value.Unit));
			// Three significant digits, cut and not rounded: 234555 gives 234K, 12543 gives 12.5K,
			// 1234567 gives 1.23M, and 5000000000 gives 5G.
			Assert.Equal(new[] { "999", "234K", "12.5K", "5G" }, new ulong[] { 999, 234555, 12543, 5000000000 }.Select(v => Global.ResToDownString(v)));
			// Rounded up instead: 2345678 gives 2.35M and 1500 gives 1.5K; 999 has no unit.
			Assert.Equal(new[] { "1.5K", "2.35M", "999" }, new ulong[] { 1500, 2345678, 999 }.Select(v => Global.ResToUpString(v)));
			// 12345 gives 12.3K.
			Assert.Equal("12.3K", Global.PowerToFormatString(12345UL));
		}

		[Fact]
		public void SpeedUpCostsAndProgress()
		{
			Game.Boot();
			// One gold for each started minute: 0 s costs 0, 60 s costs 1, 61 s costs 2, and 3600
			// s costs 60.
			Assert.Equal(new uint[] { 0, 1, 2, 60 }, new long[] { 0, 60, 61, 3600 }.Select(Global.CalculateQuickenReqGold));
			// The share done: 30 s left of 120 gives 0.75, and all 120 left gives 0; a zero total
			// gives NaN rather than an exception.
			Assert.Equal(0.75f, Global.SurplusTimeToPercent(30L, 120L));
			Assert.Equal(0f, Global.SurplusTimeToPercent(120L, 120L));
			Assert.True(float.IsNaN(Global.SurplusTimeToPercent(0L, 0L)));
		}

		[Fact]
		public void BuildingGatesQueuesAndBuildTime()
		{
			Base(500);                                                  // command center not built yet
			Assert.False(Global.BuildingAlreadyOpen(EBuildingIndex.ScienceCenter));
			Assert.False(Global.BuildingCanBuild(EBuildingIndex.ScienceCenter));
			// The refused check tips the command center level it needs, 1.
			Assert.True(Tipped("CmdCenterLvlNotEnoughTips 1"));
			// Base runs again, with the command center built as 501.
			Base();
			Assert.True(Global.BuildingAlreadyOpen(EBuildingIndex.ScienceCenter));
			Assert.True(Global.BuildingCanBuild(EBuildingIndex.ScienceCenter));

			Assert.True(Global.RoleWaitQueueIsEnough(1));               // VIP 0 has one waiting slot
			Assert.False(Global.RoleWaitQueueIsEnough(2));
			Assert.True(Tipped("WaitQueueFullTips"));

			// A base time of 100 at speed 0 adds 100; at speed 0.25 it adds 100 / 1.25 = 80.
			Assert.Equal(100, RoleSciencesData.Instance.GetBuildingUpAddTime(100));
			Game.Push(new SCBuildSpeedChange { Speed = 0.25f });
			Assert.Equal(80, RoleSciencesData.Instance.GetBuildingUpAddTime(100));
			Game.Push(new SCRoleSciencesInfo { IDs = { 102 } });       // build-environment science at level 2
			// With science 102 added, the expected time drops further, to 69.
			Assert.Equal(69, RoleSciencesData.Instance.GetBuildingUpAddTime(100));
			Game.Push(new SCRoleSciencesInfo { IDs = { 100, 200 } });
			Game.Push(new SCBuildSpeedChange { Speed = 0 });
		}
	}
}
