/*
 * Drives the world map through the game's own UI and checks the messages it sends and the screens
 * it shows. Each test first calls EnterWorld to reach the world scene with the view on the base at
 * (10,10). Server replies are injected with Game.Push, and Game.Tick advances frames. Before an
 * action, a test records Game.SentCount, and Game.Sent<T>(since) then finds the message of that
 * type sent after that point. The tests share game state, so one that moves the base moves it back
 * before it ends.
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
	public class WorldTests
	{
		// The shipped map data (sceneResWorld/mapData): a legion point "Wolves" at (14,10), an iron mine at (12,10).
		static void EnterWorld()
		{
			Game.Boot();
			// Boot may leave the game already in the world scene, so the switch is made only when
			// it is needed.
			if (Scene.SceneManager.Instance.CurrSceneType != Scene.SceneType.World)
				UIManager.Instance.MainUI.EnterWorldShowMain();
			// TickUntil is expected to return true once the scene type reads World.
			Assert.True(Game.TickUntil(() => Scene.SceneManager.Instance.CurrSceneType == Scene.SceneType.World));
			UIMain main = UIManager.Instance.MainUI;
			// The parent check means a second call finds the sprite already regrouped and does not
			// wrap it twice.
			if (main.mTaskSprite.transform.parent == main.transform)     // the prefab's task shortcut group, which UIMain hides when no troop is out
			{
				GameObject group = new GameObject("TaskShortcut");
				group.transform.parent = main.transform;
				main.mTaskSprite.transform.parent = group.transform;
			}
			UIManager.Instance.ShowUI(UIType.Main);
			Game.Tick();
			// Recentring here gives every test the same starting view, whatever an earlier test
			// scrolled to.
			Game.Click(Game.PathOf(main.mPositioningButton));     // the view on the base (10,10)
			Game.Tick(45);
		}

		static UIWorldClickTip Tip
		{
			// The first tip found is taken as the only one, and an empty scene throws
			// IndexOutOfRangeException.
			get { return Object.FindObjectsOfType<UIWorldClickTip>()[0]; }
		}

		/// <summary>A tap on the world building of that cell, by its path ("WorldBuilding(Clone)#N").</summary>
		static void Tap(uint x, uint y)
		{
			// First throws when no building covers that cell, so a rival has to be pushed with
			// PushRival before tapping its cell.
			WorldBuilding building = Object.FindObjectsOfType<WorldBuilding>().First(b => b.CellStaticData.CoordX == x && b.CellStaticData.CoordY == y);
			Game.Click(Game.PathOf(building));
			Game.Tick(3);
		}

		static void PushRival(uint x, uint y)
		{
			// IsAll is set and the reply holds one role cell for role 20002 "Rival" at level 3,
			// which gives Tap a building to find at that cell.
			Game.Push(new SCLookMapBack { IsAll = true, Cells = { new SCLookMapBack.Cell { X = x, Y = y, CellType = 2, LegionName = new byte[0],
				Role = new SCLookMapBack.Cell.RoleInfo { ID = 20002, Name = Common.ConvertEx.StrToUTF8("Rival"), Level = 3, BaseLvl = 3 } } } });
		}

		static void Confirm()
		{
			// This only clicks the button, so the two-button popup must already be open.
			Game.Click(Game.PathOf(PopupManager.Instance.TwoButtonPopup.mComfirmButton));
		}

		[Fact]
		public void BrowseTheMapAndInspectAnotherCommander()
		{
			EnterWorld();
			int since = Game.SentCount;
			// Moving the camera 3000 units along X shifts the requested centre from (10,10) to
			// (40,10), which is 30 columns at 100 units each.
			Object.FindObjectsOfType<WorldCameraController>()[0].Move(new Vector3(3000, 0, 0));
			CSLookMap look = Game.Sent<CSLookMap>(since);
			Assert.Equal(new[] { 40u, 10u }, new[] { look.CenterX, look.CenterY });
			Game.Tick(45);

			PushRival(41, 10);
			since = Game.SentCount;
			Tap(41, 10);
			CSCheckMapRoleInfo check = Game.Sent<CSCheckMapRoleInfo>(since);
			Assert.Equal(new[] { 41u, 10u }, new[] { check.X, check.Y });
			// The reply carries the rank, legion and fight values that the tip fills in below.
			Game.Push(new SCCheckMapRoleInfoBack { Code = 0, X = 41, Y = 10, Rank = 3, Head = 1, ArmyName = Common.ConvertEx.StrToUTF8("Wolves"), Fight = 12345 });
			Assert.True(MapGroundManager.Instance.WorldClickTip.IsShowed);
			// The sprite name is built from Rank = 3.
			Assert.Equal("rank3", Tip.m_UserMilitaryRank.spriteName);
			Assert.Equal("Rival", Tip.m_UserName.text);
			Assert.Equal("Lv.3", Tip.m_UserLevel.text);
			Assert.Equal("Wolves", Tip.m_LegionName.text);
			// Coordinates are shown 1-based, so cell (41,10) reads as X:42,Y:11.
			Assert.Equal("X:42,Y:11", Tip.m_PosLabel.text);
			Assert.True(Tip.m_UserName.gameObject.activeInHierarchy);     // the tip follows the building on screen
			Game.Click(Game.PathOf(Tip.m_MailButton));
			Assert.True(UIManager.Instance.ReadWriteMailUI.mPanel.gameObject.activeSelf);
			// The mail button opens the mail writer with the tapped commander's name as the
			// recipient.
			Assert.Equal("Rival", UIManager.Instance.ReadWriteMailUI.mRoleNameInput.value);
			UIManager.Instance.ShowUI(UIType.Main);
			// The main UI is restored and the tip hidden so the positioning check that follows
			// starts from a plain view.
			MapGroundManager.Instance.HideClickTip();

			since = Game.SentCount;
			Game.Click(Game.PathOf(UIManager.Instance.MainUI.mPositioningButton));
			Game.Tick(45);
			look = Game.Sent<CSLookMap>(since);
			Assert.Equal(new[] { 10u, 10u }, new[] { look.CenterX, look.CenterY });

			// Go to typed coordinates (1-based; X past the map's 100 columns stops at its edge).
			UIMain main = UIManager.Instance.MainUI;
			Game.Type(Game.PathOf(main.mCoordXInput), "130");
			Game.Type(Game.PathOf(main.mCoordYInput), "20");
			since = Game.SentCount;
			Game.Click(Game.PathOf(main.mSearchButton));
			Game.Tick(45);
			look = Game.Sent<CSLookMap>(since);
			// 130 becomes index 129, which clamps to the last column 99, and 20 becomes 19.
			Assert.Equal(new[] { 99u, 19u }, new[] { look.CenterX, look.CenterY });
		}

		[Fact]
		public void MapCellsAreasAndTheMapFile()
		{
			EnterWorld();
			MapDataManager map = MapDataManager.Instance;
			// The ID for (12,10) reads as 12010, while a negative X such as -2 maps to 108003 and
			// still converts back to the same cell.
			Assert.Equal(12010u, map.GetCellID(12, 10));
			Assert.Equal(108003u, map.GetCellID(-2, 3));
			int x, y;
			map.GetCellCoord(108003, out x, out y);
			Assert.Equal(new[] { -2, 3 }, new[] { x, y });
			map.GetCellCoord(12010, out x, out y);
			Assert.Equal(new[] { 12, 10 }, new[] { x, y });

			// Cell (0,0) centres at (50,-50) and cell (0,1) at (100,-125), so the next row sits
			// half a column (50) to the right and 75 lower.
			Assert.Equal(new Vector2(10100, 7550), map.CalcMapSize());
			Assert.Equal(new Vector2(50, -50), map.CalcCellPos(0, 0));
			Assert.Equal(new Vector2(100, -125), map.CalcCellPos(0, 1));
			// Each cell centre, on even and odd rows alike, must convert back through GetPosCoord
			// to the same cell.
			foreach (int[] c in new[] { new[] { 0, 0 }, new[] { 0, 1 }, new[] { 12, 10 }, new[] { 41, 33 } })
			{
				Vector2 pos = map.CalcCellPos(c[0], c[1]);
				map.GetPosCoord(pos.x, pos.y, out x, out y);
				Assert.Equal(c, new[] { x, y });
			}
			map.GetPosCoord(100, -1, out x, out y);     // the top corner between cells (0,0) and (1,0) belongs to the row above
			Assert.Equal(new[] { 0, -1 }, new[] { x, y });

			// (25,9) falls in area (2,0) and (99,99) in (9,9), which fits areas ten cells wide.
			Assert.Equal(new Coord(2, 0), MapAreaManager.Instance.GetCellArea(25, 9));
			Assert.Equal(new Coord(9, 9), MapAreaManager.Instance.GetCellArea(99, 99));

			// The map file is loaded into a new MapConfig of its own, apart from the
			// MapDataManager that the scene uses.
			Config.MapConfig file = new Config.MapConfig();
			file.Load("sceneResWorld/mapData/mapData");
			Assert.Equal(new[] { 100u, 100u }, new[] { file.SizeX, file.SizeY });
			Config.CellStaticData legion = file.GetCellStaticData(14, 10);
			Assert.Equal("Wolves", legion.LegionName);
			Assert.Equal(new[] { 3u, 5u }, new[] { legion.BuildingID, legion.CellType });
			Config.CellStaticData mine = file.GetCellStaticData(12, 10);     // the record after a named one
			Assert.Equal(new[] { 2u, 1u }, new[] { mine.BuildingID, mine.CellType });
			// A record with no legion gives an empty string, not null.
			Assert.Equal("", mine.LegionName);
			Assert.Equal(0u, file.GetCellStaticData(0, 0).BuildingID);
			// X = 100 is one past the last of the 100 columns, so no record is found and the call
			// returns null.
			Assert.Null(file.GetCellStaticData(100, 0));
		}

		[Fact]
		public void MarchToAMineGatherRecallAndSpeedUp()
		{
			EnterWorld();
			// The reply gives the role four tank types and one troop (ID 1, 10 units), so the
			// embattle screen has units to send.
			Game.Push(new SCRoleTroopInfo { Adds = { new SCPartAddChange { TType = (PBTankType)1 }, new SCPartAddChange { TType = (PBTankType)2 },
				new SCPartAddChange { TType = (PBTankType)3 }, new SCPartAddChange { TType = (PBTankType)4 } }, Troops = { new SCRoleTroopInfo.Troop { Type = 1, ID = 1, Count = 10, Pos = 0 } } });
			Tap(12, 10);
			Assert.Equal("Iron Mine", Tip.m_ResourceName.text);
			// The resource position is also 1-based, here in lowercase.
			Assert.Equal("x:13,y:11", Tip.m_ResPos.text);
			Game.Click(Game.PathOf(Tip.m_BottomButton));
			UINewEmbattle embattle = UIManager.Instance.NewEmbattleUI;
			Assert.True(embattle.mPanel.gameObject.activeSelf);
			int since = Game.SentCount;
			// The max-power button is expected to fill the march with all 10 units of troop 1.
			Game.Click(Game.PathOf(embattle.m_maxPowerButton));
			Game.Click(Game.PathOf(embattle.m_attackButton));
			CSPlunder plunder = Game.Sent<CSPlunder>(since);
			Assert.Equal(new[] { 12u, 10u }, new[] { plunder.X, plunder.Y });
			Assert.Equal(CSPlunder.PlunderType.PlunderRes, plunder.Type);
			Assert.Equal(new[] { 1u, 10u }, new[] { plunder.Troops[0].ID, plunder.Troops[0].Count });

			// The server accepts the march as action index 7, and the later messages refer to it
			// by that index.
			Game.Push(new SCPlunderBack { Code = 0, Index = 7, X = 12, Y = 10, Name = Common.ConvertEx.StrToUTF8("Iron Mine"), Lvl = 1, Time = 60, Load = 1000,
				Troops = { new SCPlunderBack.Troop { ID = 1, Count = 10, Pos = 0 } } });
			// 400 iron of a 1000 load is not full, which is why the recall below asks for
			// confirmation first.
			Game.Push(new SCActionCollect { Index = 7, ResID = 2, X = 12, Y = 10, Load = 1000, Res = new SCActionCollect.Resource { Iron = 400 } });
			Game.Click(Game.PathOf(UIManager.Instance.MainUI.mTaskSprite));     // the troops' task list
			UIPerformTaskItem item = UIManager.Instance.EmbattleUI.GetComponentsInChildren<UIPerformTaskItem>().Single();
			Assert.Equal("Iron Mine Lv.1(13,11)", item.m_nameLabel.text);
			since = Game.SentCount;
			Game.Click(Game.PathOf(item.m_functionButton));     // recall before the load is full asks first
			Confirm();
			// The message type is spelled CSActionRetrun, and its ActIdx carries the action index
			// 7.
			Assert.Equal(7u, Game.Sent<CSActionRetrun>(since).ActIdx);

			// Once the troop is returning, the same function button switches to speeding it up.
			Game.Push(new SCActionReturn { Index = 7, Time = 30 });
			since = Game.SentCount;
			Game.Click(Game.PathOf(item.m_functionButton));     // a returning troop speeds up for gold
			Game.Click(Game.PathOf(PopupManager.Instance.ConfirmTipsPopup.mConfirmBtn));
			Assert.Equal(7u, Game.Sent<CSActionQuicken>(since).ActIdx);
			Game.Push(new SCActionEnd { Index = 7 });
			// SCActionEnd removes index 7 from the role's task data.
			Assert.False(RolePerformTaskData.Instance.ContainsData(7));
			UIManager.Instance.ShowUI(UIType.Main);
			Game.Tick(30);
		}

		[Fact]
		public void ScoutAnotherBaseAndReadTheReport()
		{
			EnterWorld();
			PushRival(16, 12);
			Tap(16, 12);
			// An empty ArmyName stands for a commander with no legion.
			Game.Push(new SCCheckMapRoleInfoBack { Code = 0, X = 16, Y = 12, Rank = 1, Head = 1, ArmyName = new byte[0], Fight = 1 });
			int since = Game.SentCount;
			// The left button on a rival's tip starts a scout.
			Game.Click(Game.PathOf(Tip.m_LeftButton));
			Assert.Equal("Spend 300 amethyst to scout?", PopupManager.Instance.TwoButtonPopup.mDescLabel.text);     // level 3 costs 300 amethyst of 1000
			Confirm();
			CSSpy spy = Game.Sent<CSSpy>(since);
			Assert.Equal(new[] { 16u, 12u }, new[] { spy.X, spy.Y });

			// The spy report for the scouted base opens the report screen with the target's name.
			Game.Push(new SCSpyReport { Base = new packet.PBReportBase { Index = 31, ReportType = PBReportType.ReportTypeSpy, From = new byte[0], Time = "0" },
				Info = new SCSpyReport.TargerInfo { TargerName = Common.ConvertEx.StrToUTF8("Rival"), TargerArmy = new byte[0], X = 16, Y = 12, Defender = new byte[0] },
				Res = new SCSpyReport.Resource { ResID = 0, Res = new SCSpyReport.ResourceSet { Iron = 5000 } } });
			Assert.True(UIManager.Instance.SpyReportUI.mPanel.gameObject.activeSelf);
			Assert.Equal("Rival", UIManager.Instance.SpyReportUI.m_spySiteLabel.text);
			UIManager.Instance.ShowUI(UIType.Main);
		}

		[Fact]
		public void AcceptOrSendBackAGarrison()
		{
			EnterWorld();
			// The garrison arrives in the waiting state under key "g1", and that key identifies it
			// in both replies below.
			Game.Push(new SCAddBeDefenseInfo { Key = Common.ConvertEx.StrToUTF8("g1"), Info = Common.ConvertEx.StrToUTF8("Ally"), State = PBDefenseState.PBDS_Wait,
				Troops = { new packet.PBTroopInfo { ID = 1, Count = 5, Pos = 0 } } });
			Assert.True(RoleStationTroopsData.Instance.ContainsData("g1"));
			UIManager.Instance.ShowUI(UIType.StationTroopsDetaile);
			UIStationTroopsDetaile detail = UIManager.Instance.StationTroopsDetaileUI;
			int since = Game.SentCount;
			Game.Click(Game.PathOf(detail.m_acceptButton));
			CSChangeBeDefenseState accept = Game.Sent<CSChangeBeDefenseState>(since);
			Assert.Equal("g1", Common.ConvertEx.UTF8ToStr(accept.Key));
			// Accepting asks for the defense state.
			Assert.Equal(PBDefenseState.PBDS_Defense, accept.State);
			since = Game.SentCount;
			// The back button sends the same garrison home by its key, with no server reply needed
			// after the accept.
			Game.Click(Game.PathOf(detail.m_backButton));
			Assert.Equal("g1", Common.ConvertEx.UTF8ToStr(Game.Sent<CSBeDefenseTroopReturn>(since).Key));
			UIManager.Instance.ShowUI(UIType.Main);
		}

		[Fact]
		public void IncomingAttackAlarmsCountDownAndEnd()
		{
			EnterWorld();
			// Alarm 4 says "Rival" reaches (10,11) in 90 seconds, so the item shows 11 12 in
			// 1-based form and 90 s as 1m30s.
			Game.Push(new SCAlarmInfo { AlarmIdx = 4, AtkerName = Common.ConvertEx.StrToUTF8("Rival"), X = 10, Y = 11, Seconds = 90 });
			PopupWarning warning = PopupManager.Instance.WarningPopup;
			UIWarningItem item = warning.GetWarningItem(4);
			// The expected texts pair a text key with its arguments.
			Assert.Equal("WarningAttackDesc Rival", item.mDescLabel.text);
			Assert.Equal("WarningAttackPos 11 12", item.mPosInfoLabel.text);
			Assert.Equal("WarningAttackReachTime 1m30s", item.mReachTimeLabel.text);
			// A separate attack alarm message shows a fly tip naming the attacker.
			Game.Push(new SCAttackAlarm { AtkerName = Common.ConvertEx.StrToUTF8("Rival"), X = 10, Y = 11, Time = 90 });
			Assert.Contains(PopupManager.Instance.SimpleFlyTipsPopup.GetComponentsInChildren<UIFlyTipsItem>(true), t => t.mTipsLabel.text == "underaAttackTips Rival");
			Game.Push(new SCAlarmEnd { AlarmIdx = 4 });
			Assert.Null(warning.GetWarningItem(4));
			// With the last alarm ended, GetMinReachTime returns -1.
			Assert.Equal(-1, warning.GetMinReachTime());
		}

		[Fact]
		public void BookmarkACellMoveTheBaseThereAndLocateAPlayer()
		{
			EnterWorld();
			Game.Click("ground_12_9");     // the ground tile whose middle is cell (12,12)
			// Cell (12,12) is shown 1-based as X:13,Y:13.
			Assert.Equal("X:13,Y:13", Tip.m_PosLabel.text);
			Game.Click("ground_12_9");     // a second tap on the same tile hides the tip, a third shows it again
			Assert.False(MapGroundManager.Instance.WorldClickTip.IsShowed);
			Game.Click("ground_12_9");
			Assert.True(MapGroundManager.Instance.WorldClickTip.IsShowed);
			Assert.False(PopupManager.Instance.IsShow(PopupType.TwoButton));     // moving is on the tip's own button
			// The top button opens the bookmark popup for the tapped cell.
			Game.Click(Game.PathOf(Tip.m_TopButton));
			PopupCollect collect = PopupManager.Instance.CollectPopup;
			Assert.Equal("EmptyGroundName(13,13)", collect.m_nameLabel.text);
			int since = Game.SentCount;
			Game.Click(Game.PathOf(collect.m_saveButton));
			CSMapCollectAdd add = Game.Sent<CSMapCollectAdd>(since);
			// The bookmark is sent with 0-based coordinates, and the remark is the displayed name.
			Assert.Equal(new[] { 12u, 12u }, new[] { add.X, add.Y });
			Assert.Equal("EmptyGroundName(13,13)", Common.ConvertEx.UTF8ToStr(add.Remarks));
			// The bookmark is stored under the cell ID for (12,12), which is 12012 in the same
			// form as 12010 for (12,10).
			Assert.True(RoleCollectData.Instance.ContainsData(12012));

			Game.Click("ground_13_9");     // cell (13,12)
			Game.Click(Game.PathOf(Tip.m_BottomButton));     // no relocation item: the mall price in gold
			since = Game.SentCount;
			Confirm();
			CSPointMove move = Game.Sent<CSPointMove>(since);
			Assert.Equal(new[] { 13u, 12u }, new[] { move.X, move.Y });
			// With no relocation item held, the move is paid in gold.
			Assert.Equal(CSPointMove.CostType.CostGold, move.Cost);
			Game.Push(new SCPointMoveBack { Code = 0 });
			// After the move is accepted, the new base coordinate is what the positioning button
			// centres on.
			Game.Push(new SCRoleBaseCoord { X = 13, Y = 12 });
			since = Game.SentCount;
			Game.Click(Game.PathOf(UIManager.Instance.MainUI.mPositioningButton));
			Game.Tick(45);
			CSLookMap look = Game.Sent<CSLookMap>(since);
			Assert.Equal(new[] { 13u, 12u }, new[] { look.CenterX, look.CenterY });
			Game.Push(new SCRoleBaseCoord { X = 10, Y = 10 });     // back home for the other tests

			// A base locator from the bag: its use button asks for the player to locate.
			Game.Push(new SCRoleItemChange { ID = 6, Count = 1 });
			Game.Push(new SCRoleItemChange { ID = 4, Count = 1 });
			Game.Push(new SCRoleItemChange { ID = 5002, Count = 1 });
			UIManager.Instance.ShowUI(UIType.Main);
			Game.Click("UI Root/UIManager/UIMain(Clone)/mBagButton");
			// The move-base item shows in the bag; the world map's move uses it.
			UIBagItem mover = UIManager.Instance.GoodsUI.mBagResGridScript.ItemList.First(i => i.gameObject.activeSelf && i.ID == 5002);
			// The move-base item has no use button in the bag.
			Assert.False(mover.mUseButton.gameObject.activeSelf);
			// It is removed so that the gold move path stays the same for the other tests.
			Game.Push(new SCRoleItemChange { ID = 5002, Count = 0 });
			UIBagItem locator = UIManager.Instance.GoodsUI.mBagResGridScript.ItemList.First(i => i.gameObject.activeSelf && i.ID == 6);
			Assert.True(locator.mUseButton.gameObject.activeSelf);
			// UICamera.Click is expected to return true when the click lands on the use button.
			Assert.True(UICamera.Click(locator.mUseButton.gameObject));
			Game.Tick();
			PopupUsePosition locate = PopupManager.Instance.UsePositionPopup;
			Assert.True(PopupManager.Instance.IsShow(PopupType.UsePosition));
			since = Game.SentCount;
			Game.Click(Game.PathOf(locate.ComfirmButton));     // an empty name sends nothing
			Game.Type(Game.PathOf(locate.PlayerNameInput), "Rival");
			Game.Click(Game.PathOf(locate.ComfirmButton));
			CSItemUse use = Game.Sent<CSItemUse>(since);
			Assert.Equal(6u, use.ID);
			Assert.Contains("\"name\":\"Rival\"", use.Param);
			// Only one item use is sent after since, which shows that the click with an empty name
			// sent nothing.
			Assert.Equal(1, Game.Server.Received.Skip(since).Count(m => m.Key == "CSItemUse"));
			// The locate result comes back as a report, and after the ticks the locate popup has
			// closed.
			Game.Push(new SCOtherReport { Base = new packet.PBReportBase { Index = 32, From = new byte[0], Time = "0" }, Info = Common.ConvertEx.StrToUTF8("Rival x:42,y:11") });
			Game.Tick(30);
			Assert.False(locate.mPanel.gameObject.activeSelf);
			Game.Push(new SCRoleItemChange { ID = 6, Count = 0 });

			// A base relocator from the bag moves the base to a spot the server picks.
			UIBagItem relocator = UIManager.Instance.GoodsUI.mBagResGridScript.ItemList.First(i => i.gameObject.activeSelf && i.ID == 4);
			since = Game.SentCount;
			// Unlike the locator, the relocator sends its use at once, with no popup asking first.
			Assert.True(UICamera.Click(relocator.mUseButton.gameObject));
			Assert.Equal(4u, Game.Sent<CSItemUse>(since).ID);
			Game.Push(new SCRoleItemChange { ID = 4, Count = 0 });
			// Any wait popup left open after the use is hidden, so later tests do not start behind
			// it.
			PopupManager.Instance.HidePopup(PopupType.Wait);
			// The bag is closed by its path, which returns the screen to the main UI.
			Game.Click("UI Root/UIManager/UIGoods(Clone)/mCloseButton");
		}
	}
}
