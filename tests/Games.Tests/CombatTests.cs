/*
 * Xunit tests that drive the booted client through its combat screens: attacking a commander on
 * the map, arena challenges and replays, and the boss war. Each test starts from a helper
 * (AttackTheCommander, OpenArena, OpenBossWar) that calls Game.Boot, pushes the server messages
 * the screen needs and clicks its way in. Game.Boot returns at once after its first call, so every
 * test shares one running client and the helpers reset what their checks depend on. The tests
 * click object paths and read labels. To check what the client sent, they record Game.SentCount
 * before a click and read the messages after that index.
 */
using System.Linq;
using Config;
using Data;
using Logic;
using packet;
using Scene;
using UILogic;
using UnityEngine;
using Xunit;

namespace Games.Tests
{
	/// <summary>
	/// Expected texts are built from the config strings in S where they can be, so only numbers and
	/// names are written out.
	/// </summary>
	public class CombatTests
	{
		/// <summary>
		/// Object paths of each screen's clone under the UI root; a child's name is appended to
		/// click it.
		/// </summary>
		const string Embattle = "UI Root/UIManager/UINewEmbattle(Clone)/";
		const string Arena = "UI Root/UIManager/UIMilitaryExercise(Clone)/";
		const string Boss = "UI Root/UIManager/UIBossWar(Clone)/";
		const string Main = "UI Root/UIManager/UIMain(Clone)/";

		/// <summary>
		/// Reads the config's single-info block anew on each access.
		/// </summary>
		static SingleInfo S { get { return ConfigManager.Instance.SingleConfig.GetInfo(); } }
		/// <summary>
		/// Server messages carry names as UTF-8 bytes, so every name pushed goes through this.
		/// </summary>
		static byte[] Utf8(string s) { return Common.ConvertEx.StrToUTF8(s); }

		/// <summary>
		/// Used to check that nothing was sent, since Game.Sent fails its assert when no message
		/// arrives. It runs five frames so the network threads can deliver, then searches only the
		/// messages after index 'since'.
		/// </summary>
		static bool SentAny(string msg, int since)
		{
			Game.Tick(5);
			// The server's receive thread adds to this list, so it is read under the same lock
			// Game uses.
			lock (Game.Server.Received)
				return Game.Server.Received.Skip(since).Any(m => m.Key == msg);
		}

		/// <summary>Idle tanks (30 of type 1, 5 of type 2, none else) at role and commander level 1, a commander at (13,14) seen on the map, and its target popup's attack.</summary>
		static UINewEmbattle AttackTheCommander()
		{
			Game.Boot();
			// Zeroes every idle troop a previous test may have left. ToArray copies the list
			// before the pushes run. After this, power and load depend only on the 30 and 5 tanks
			// pushed below.
			foreach (TroopData idle in RoleTroopData.Instance.GetTroopList(SCTroopChange.TroopType.Idle).ToArray())
				Game.Push(new SCTroopChange { Type = SCTroopChange.TroopType.Idle, ID = idle.ID, Count = 0 });
			// Levels are set on the data directly, with no server message.
			RoleBaseData.Instance.Level = 1;
			RoleBaseData.Instance.CommanderLvl = 1;
			Game.Push(new SCTroopChange { Type = SCTroopChange.TroopType.Idle, ID = 1, Count = 30 });
			Game.Push(new SCTroopChange { Type = SCTroopChange.TroopType.Idle, ID = 2, Count = 5 });
			// One map cell at (13,14) of type 2 holds a role, Enemy at level 3; the target popup
			// is filled from this cell.
			Game.Push(new SCLookMapBack { IsAll = true, Cells = { new SCLookMapBack.Cell { X = 13, Y = 14, CellType = 2, Role = new SCLookMapBack.Cell.RoleInfo { ID = 7, Name = Utf8("Enemy"), Level = 3, BaseLvl = 2 } } } });
			PopupManager.Instance.TargetInfoPopup.FillData(13, 14);
			PopupManager.Instance.ShowPopup(PopupType.TargetInfo);
			Game.Click("UI Root/PopupManager/PopupTargetInfo(Clone)/m_attackButton");
			Assert.Equal(UIType.NewEmbattle, UIManager.Instance.CurrentUIType);
			// Picks the strongest formation; the stacks and power checked by callers come from it.
			Game.Click(Embattle + "m_maxPowerButton");
			return UIManager.Instance.NewEmbattleUI;
		}

		[Fact]
		public void PlunderACommanderWithTheStrongestFormation()
		{
			UINewEmbattle ui = AttackTheCommander();
			Assert.Equal("Enemy", ui.m_defenserNameLabel.text);
			Assert.Equal("Lv.3", ui.m_defenserLvlLabel.text);
			// The cell (13,14) is shown as 14,15, one higher on each axis.
			Assert.Equal(string.Format(S.TargetPosition, 14, 15), ui.m_targetCoordLabel.text);
			// Base (10,10) to (13,14) is 5 cells: DisBaseTime 60 + DisRateTime 1 x 5 = 65 s.
			Assert.Equal(string.Format(S.WarningAttackReachTime, "1m5s"), ui.m_reachTimeLabel.text);
			Assert.Equal("38.5K", ui.m_attackerPowerLabel.text);
			// 3.5K is the same 3500 the plunder reply below carries as Load.
			Assert.Equal(string.Format(S.curTankLoadVal, "3.5K"), ui.m_curLoadLabel.text);
			// No defender power is known yet, so the tip says there was no check.
			Assert.Equal(S.NoCheckDefenceTips, ui.m_damageLabel.text);

			int since = Game.SentCount;
			Game.Click(Embattle + "m_attackButton");
			// Waits for the CSPlunder sent after 'since'. Its stacks trace as: of the 30 type-1
			// tanks, 25 fill slot 0 and 5 go to slot 1, and type 2's 5 take slot 2.
			CSPlunder plunder = Game.Sent<CSPlunder>(since);
			Assert.Equal(new uint[] { 13, 14 }, new[] { plunder.X, plunder.Y });
			Assert.Equal(CSPlunder.PlunderType.PlunderCity, plunder.Type);
			// Stacks are capped at role (10) plus commander (15) leadership; the rank's 1 is left out.
			Assert.Equal("0:1x25 1:1x5 2:2x5", string.Join(" ", plunder.Troops.Select(t => t.Pos + ":" + t.ID + "x" + t.Count)));

			// The accepted plunder adds perform task 1 and returns to the main screen; the
			// SCActionEnd with the same Index removes it again.
			Game.Push(new SCPlunderBack { Code = 0, Index = 1, X = 13, Y = 14, Name = Utf8("Enemy"), Lvl = 3, Time = 65, Load = 3500 });
			Assert.Equal(1u, RolePerformTaskData.Instance.GetCount());
			Assert.Equal(UIType.Main, UIManager.Instance.CurrentUIType);
			Game.Push(new SCActionEnd { Index = 1 });
			Assert.Equal(0u, RolePerformTaskData.Instance.GetCount());
		}

		[Fact]
		public void DamageTipBandsAndTheTroopLimit()
		{
			UINewEmbattle ui = AttackTheCommander();
			// The max-load formation shows the same 3.5K load here as max power did.
			Game.Click(Embattle + "m_maxLoadButton");
			Assert.Equal(string.Format(S.curTankLoadVal, "3.5K"), ui.m_curLoadLabel.text);
			// Attacker power 38552: up to 20% of it (7710) the least damage, from 70% (26986) the most.
			foreach (var band in new[] { (7710UL, S.ArmyMinDamageTips), (7711UL, S.ArmyPowerEqualDamageTips), (26986UL, S.ArmyMaxDamageTips), (0UL, S.NoCheckDefenceTips) })
			{
				// FillDefenserData recomputes the tip from the defender power in its third
				// argument. 20% of 38552 is 7710.4 and 70% is 26986.4, so 7710 and 7711 sit on
				// either side of the lower edge and 26986 on the upper. 0 falls back to the
				// no-check tip.
				ui.FillDefenserData("Enemy", 3, band.Item1);
				Assert.Equal(band.Item2, ui.m_damageLabel.text);
			}

			// VIP 0 sends 3 troops at once; a 4th attack is held with the limit prompt.
			SCActionTimerInfo marching = new SCActionTimerInfo();
			// Three marches, with Index 1 to 3, each 60 s long with all 60 s left.
			for (uint i = 1; i <= 3; i++)
				marching.BattleQueue.Add(new SCActionTimerInfo.BattleQueueParam { Index = i, Info = Utf8("march"), AllTime = 60, SurplusTime = 60, X = i, Y = 1 });
			Game.Push(marching);
			// One countdown for all: the three arrive with the same time left.
			Assert.Single(new uint[] { 1, 2, 3 }.Select(i => RolePerformTaskData.Instance.GetPerformTaskData(i).SurplusTime).Distinct());
			int since = Game.SentCount;
			Game.Click(Embattle + "m_attackButton");
			// At the limit, the attack click sends no CSPlunder and shows the limit dialog
			// instead.
			Assert.False(SentAny("CSPlunder", since));
			Assert.Equal(S.troopCountReachLimitDlg, PopupManager.Instance.TwoButtonPopup.mDescLabel.text);
			Game.Click("UI Root/PopupManager/PopupTwoButton(Clone)/mCancelButton");
			// Ends the three marches so later tests in the same run do not start at the troop
			// limit.
			for (uint i = 1; i <= 3; i++)
				Game.Push(new SCActionEnd { Index = i });
			Game.Click(Embattle + "m_closeButton");
			Assert.Equal(UIType.Main, UIManager.Instance.CurrentUIType);
		}

		/// <summary>From the main screen the fight center opens the arena; the server's base info and opponents fill it.</summary>
		static UIMilitaryExercise OpenArena(params SCMEReport[] reports)
		{
			Game.Boot();
			UIManager.Instance.ShowUI(UIType.Main);
			// The base snapshot with build 1301 placed in cell 15, so the fight center has a
			// building to open.
			Game.Push(Game.Buildings(new SCRoleBuildsInfo.Build { Index = 15, BuildID = 1301 }));
			int since = Game.SentCount;
			Global.ShowBuildingUI(EBuildingIndex.FightCenter);
			// Opening the building sends CSGetMEBaseInfo; this waits for it before the reply is
			// pushed.
			Game.Sent<CSGetMEBaseInfo>(since);
			// RewardTime 3700 s is 1h 1m 40s and is shown as "1h1m".
			SCGetMEBaseInfoBack info = new SCGetMEBaseInfoBack { DoCnt = 1, SurplusCnt = 4, LastRank = 9, WinCnt = 2, RewardTime = 3700, Troops = { new SCGetMEBaseInfoBack.TroopParam { Pos = 0, ID = 1, Count = 10 } } };
			info.Reports.AddRange(reports);
			Game.Push(info);
			// Only after the base info arrives does the client turn arena syncing on.
			Assert.True(Game.Sent<CSSetExerciseSyncState>(since).Open);
			// The second opponent has the player's own role name; the challenge test checks that
			// its attack button is hidden.
			Game.Push(new SCSendOpponentList { WinCnt = 2, List = { new SCSendOpponentList.ListParam { Key = "k1", Rank = 5, Name = Utf8("Rival"), Lvl = 4 }, new SCSendOpponentList.ListParam { Key = "k2", Rank = 9, Name = Utf8(RoleBaseData.Instance.RoleName), Lvl = 1 } } });
			return UIManager.Instance.MilitaryExerciseUI;
		}

		[Fact]
		public void ChallengeAnArenaOpponent()
		{
			UIMilitaryExercise ui = OpenArena();
			Assert.Equal(UIType.MilitaryExercise, UIManager.Instance.CurrentUIType);
			Assert.Equal(new[] { "2", "1", "4", "1h1m" }, new[] { ui.SerialWinLabel.text, ui.PracticeCountLabel.text, ui.SurplusCountLabel.text, ui.ProvideRewardTimeLabel.text });
			UIPracticeChallengeItem rival = ui.ChallengeGridScript.ItemList[0];
			Assert.Equal(new[] { "5", "Rival", "4" }, new[] { rival.RankingLabel.text, rival.NameLabel.text, rival.LvlLabel.text });
			Assert.False(ui.ChallengeGridScript.ItemList[1].AttackButton.gameObject.activeSelf);

			int since = Game.SentCount;
			Game.Click(Game.PathOf(rival.AttackButton));
			// The fight request names the opponent by rank, 5 for Rival.
			Assert.Equal(5u, Game.Sent<CSMEFight>(since).Rank);
			// The opponent had no troops set: no battle, a tip, and ten minutes to wait.
			Game.Push(new SCMEFightResult { IsFight = false, WaitTime = 600 });
			// IsFight false with WaitTime 600 shows the no-battle tip; 600 s shows as "10m" and
			// disables the attack button.
			Assert.Equal(S.WithoutPracticeVictoryTips, PopupManager.Instance.ComfirmPopup.mCannotDragDescLabel.text);
			Game.Tick(2);
			Assert.Equal("10m", ui.WaitTimeLabel.text);
			Assert.False(rival.AttackButton.isEnabled);
			Game.Click("UI Root/PopupManager/PopupComfirm(Clone)/mLittleComfirmButton");

			Game.Click(Arena + "CloseButton");
			// Sent returns the latest match after 'since', so this is the close's message, not the
			// earlier open.
			Assert.False(Game.Sent<CSSetExerciseSyncState>(since).Open);
		}

		[Fact]
		public void ArenaRefusals()
		{
			Game.Boot();
			UIManager.Instance.ShowUI(UIType.Main);
			UIManager.Instance.MilitaryExerciseUI.ShowMilitaryExercise();
			// A level error in the base info leaves the main screen up and opens no arena.
			Game.Push(new SCGetMEBaseInfoBack { Code = SCGetMEBaseInfoBack.ErrorCode.LvlErr });
			Assert.Equal(UIType.Main, UIManager.Instance.CurrentUIType);

			UIMilitaryExercise ui = OpenArena();
			// With the saved troop list emptied, the attack is refused before any CSMEFight is
			// sent.
			RolePracticeData.Instance.GetSavedTroopList().Clear();
			int since = Game.SentCount;
			Game.Click(Game.PathOf(ui.ChallengeGridScript.ItemList[0].AttackButton));
			Assert.False(SentAny("CSMEFight", since));
			Assert.Equal(S.WithoutSetTroopTips, PopupManager.Instance.TwoButtonPopup.mDescLabel.text);
			Game.Click("UI Root/PopupManager/PopupTwoButton(Clone)/mComfirmButton");
			// ToggleArray is indexed by tab value minus one; confirming switches to the set-army
			// tab.
			Assert.True(ui.Tabs.ToggleArray[(int)UIMilitaryExercise.ETabType.SetArmy - 1].value);
			Game.Click(Arena + "CloseButton");
		}

		/// <summary>
		/// A one-round report: the attacker's 10 tanks of type 1 against 8 of type 2. In its two
		/// actions, the first has no target and the second hurts position 0 by 8000. The defender's
		/// Fight 8800 shows as "8.8K".
		/// </summary>
		static SCBattleReport Report()
		{
			SCBattleReport r = new SCBattleReport { Scene = 1 };
			r.Attacker = new SCBattleReport.Member { ID = 10001, Name = Utf8("Commander"), Level = 1, Fight = 11005, Head = 1, Troops = { new SCBattleReport.Member.Troop { Pos = 0, ID = 1, Count = 10, Blood = 10 } } };
			r.Defenser = new SCBattleReport.Member { ID = 7, Name = Utf8("Rival"), Level = 4, Fight = 8800, Head = 2, Troops = { new SCBattleReport.Member.Troop { Pos = 0, ID = 2, Count = 8, Blood = 8 } } };
			r.Rounds.Add(new SCBattleReport.Round { Actions = { new SCBattleReport.Round.Action { ID = 10001, Pos = 0 }, new SCBattleReport.Round.Action { ID = 10001, Pos = 0, Targers = { new SCBattleReport.Round.Action.Targer { Position = 0, Hurt = 8000 } } } } });
			return r;
		}

		[Fact]
		public void ReplayAnArenaBattle()
		{
			// Record Index 4 is an attack won with a rank change of 3, shown as a coloured up
			// arrow and 3.
			OpenArena(new SCMEReport { Index = 4, Date = "12-13 10:00", FightType = PBMEFightType.Attack, Opponent = Utf8("Rival"), IsWin = true, IsFight = true, Change = 3 });
			Game.Click(Arena + "BattleRecordButton");
			UIPracticeRecordItem record = UIManager.Instance.PracticeRecordUI.RecordGrid.ItemList[0];
			Assert.Equal(string.Format(S.YouChallengeWhoStr, "Rival"), record.ChallengeLabel.text);
			Assert.Equal("[61f2ff]" + S.UpArrow + "3[-]", record.RankingLabel.text);

			int since = Game.SentCount;
			Game.Click(Game.PathOf(record.PlayBattleTF));
			Assert.Equal(4u, Game.Sent<CSGetMEReportFight>(since).Index);
			Game.Push(new SCGetMEReportFightBack { Index = 4, Report = Report() });
			// The replay first loads the fight scene; the frames run until the stage reaches
			// Fight.
			Assert.True(Game.TickUntil(() => FightStageManager.Instance.Stage == FightStage.Fight));
			Assert.Equal(SceneType.Fight01, SceneManager.Instance.CurrSceneType);
			Assert.Equal(UIType.Fight, UIManager.Instance.CurrentUIType);
			UIFight fight = UIManager.Instance.FightUI;
			Assert.Equal(new[] { "Commander", "Rival", S.powerStr + "8.8K" }, new[] { fight.mAttackerNameLabel.text, fight.mDefenserNameLabel.text, fight.mDefenserPowerLabel.text });
			Assert.True(FightTankManager.Instance.HaveTank(0, 0) && FightTankManager.Instance.HaveTank(1, 0));
			// Destroyers and tanks are tank models: their count and HP show.
			Assert.Equal(TankModelType.Tank, FightTankManager.Instance.GetTank(0, 0).TankModelType);
			Assert.True(FightTankManager.Instance.GetTank(0, 0).m_ui.gameObject.activeSelf && FightTankManager.Instance.GetTank(1, 0).m_ui.gameObject.activeSelf);
			// A turn with no target, one shot, then the replay ends back at the record list in the base.
			Assert.True(Game.TickUntil(() => SceneManager.Instance.CurrSceneType == SceneType.Base && UIManager.Instance.CurrentUIType == UIType.PracticeRecord));

			// The written report of our own attack tells it as ours.
			since = Game.SentCount;
			// The written report is fetched by the same record Index 4.
			Game.Click(Game.PathOf(record.CheckRecordTF));
			Assert.Equal(4u, Game.Sent<CSGetMEReportInfo>(since).Index);
			// Part and Loss need their inner objects set before the push, even when these are
			// empty.
			SCGetMEReportInfoBack info = new SCGetMEReportInfoBack { Index = 4, Part = new SCGetMEReportInfoBack.PartsInfo(), Loss = new SCGetMEReportInfoBack.TroopsLossInfo() };
			info.Base = new SCGetMEReportInfoBack.BattleBaseInfo { Type = SCGetMEReportInfoBack.ExerciseType.Attack, RankChange = 3, Opponent = Utf8("Rival"), Date = "12-13 10:00", Victory = true };
			info.Part.Atk = new SCGetMEReportInfoBack.PartsInfo.Info();
			info.Part.Def = new SCGetMEReportInfoBack.PartsInfo.Info();
			info.Loss.AtkerName = Utf8("Commander");
			info.Loss.DefenserName = Utf8("Rival");
			Game.Push(info);
			Assert.Equal(UIType.BattleReport, UIManager.Instance.CurrentUIType);
			string told = UIManager.Instance.BattleReportUI.GetComponentsInChildren<UIBattleInfoItem>()[0].mBattleInfoLabel.text;
			Assert.StartsWith(string.Format(S.WeChallengeWhoStr, "Rival") + "\n" + S.attackVictory + "\n", told);
			// Back to the main screen so the next test starts there.
			UIManager.Instance.ShowUI(UIType.Main);
		}

		static UIBossWar OpenBossWar(long cd)
		{
			Game.Boot();
			UIManager.Instance.ShowUI(UIType.Main);
			int since = Game.SentCount;
			Game.Click(Main + "FuncIconScript/ActivityButton");            // its entry on the activity screen (ActivityGoTo.BossWar in Lua)
			// Clicks activity item 1000 through UICamera directly, as it is found by id and not by
			// path.
			UICamera.Click(UIManager.Instance.ActivityNoticeUI.GetActivityItem(1000).ItemButton.gameObject);
			Assert.True(Game.TickUntil(() => UIManager.Instance.IsShow(UIType.BossWar)));
			// Opening the boss war turns HP syncing on and requests the role info.
			Assert.True(Game.Sent<CSSetSyncBossHpState>(since).Open);
			Game.Sent<CSGetBossRoleInfo>(since);
			// 'cd' is the challenge cooldown. TotalHurt 9000 over AtkCnt 3 gives the mean "3K",
			// and StateEndTime 600 gives a ten-minute countdown.
			Game.Push(new SCGetBossRoleInfoBack { State = PBBossActState.Fight, StateEndTime = 600, TotalHurt = 9000, AtkCnt = 3, CD = cd, Killer = Utf8("") });
			return UIManager.Instance.BossWarUI;
		}

		[Fact]
		public void ChallengeTheBoss()
		{
			UIBossWar ui = OpenBossWar(0);
			Assert.Equal(new[] { "Fighting", "3", "3K", "9K", S.BossWarChallenge }, new[] { ui.m_activityStateLabel.text, ui.m_attackCountLabel.text, ui.m_meanHurtLabel.text, ui.m_totalHurtLabel.text, ui.m_challengeLabel.text });
			Assert.True(Game.TickUntil(() => ui.m_countdownTimeLabel.text.StartsWith("ends in 9m")));   // the fight's countdown
			// 1000 HP in 5 lives of 200: 300 hurt leaves 4 lives, the 4th at half.
			Game.Push(new SCSyncBossHp { Params = { new SCSyncBossHp.SyncParam { TotalHp = 1000, CurHp = 700, Hurt = 300 } } });
			Assert.Equal(new[] { "4", "50%" }, new[] { ui.m_bossLifeLabel.text, ui.m_bossHPLabel.text });
			// The ranking shows our own 9K total, not the 300 the boss lost to all players.
			Game.Push(new SCGetBossHurtListBack { Rank = 1 });
			Assert.Equal("9K", ui.m_roleTotalHurtLabel.text);

			int since = Game.SentCount;
			Game.Click(Boss + "m_challengeButton");
			// With no cooldown (cd 0), the challenge is an ordinary fight.
			Assert.Equal(CSBossFight.OpType.Common, Game.Sent<CSBossFight>(since).Op);
			// Closed at once, it stays closed after the 2 s it mutes syncs for once a fight ends.
			Game.Click(Boss + "m_closeButton");
			// 90 frames at 30 per second is 3 s of game time, past the 2 s mute.
			Game.Tick(90);
			Assert.False(Game.Sent<CSSetSyncBossHpState>(since).Open);
		}

		[Fact]
		public void BossBuffsAndRankRewards()
		{
			OpenBossWar(0);
			// A second role info raises buff 1 to level 2; buff 2 has no entry and shows level 0.
			SCGetBossRoleInfoBack levels = new SCGetBossRoleInfoBack { State = PBBossActState.Fight, StateEndTime = 600, TotalHurt = 9000, AtkCnt = 3, Killer = Utf8("") };
			levels.ExLvl.Add(new SCGetBossRoleInfoBack.ExParam { Idx = 1, Lvl = 2 });
			Game.Push(levels);
			Game.Click(Boss + "m_setBuffButton");
			Assert.True(PopupManager.Instance.IsShow(PopupType.BossWarUpBuff));
			UIBossWarBuffItem[] buffs = PopupManager.Instance.BossWarUpBuffPopup.GetComponentsInChildren<UIBossWarBuffItem>();
			Assert.Equal(new[] { "Attack Lv.2", "Hit Lv.0" }, buffs.Select(b => b.m_nameLabel.text));
			Assert.Equal("30", buffs[0].m_costCountLabel.text);          // the cost of level 3
			int since = Game.SentCount;
			Game.Click(Game.PathOf(buffs[0].m_upButton));
			Assert.Equal(1u, Game.Sent<CSUpBossGain>(since).Idx);
			// The server's confirmation updates the same item's label in place.
			Game.Push(new SCUpBossGainBack { Index = 1, Lvl = 3 });
			Assert.Equal("Attack Lv.3", buffs[0].m_nameLabel.text);
			PopupManager.Instance.HidePopup(PopupType.BossWarUpBuff);

			// The rank rewards of the boss level the server announces: ranks with the same reward share a row.
			Game.Click(Boss + "m_rewardPreviewButton");
			// BossLvl 1 picks the reward table; only active grid rows are compared.
			Game.Push(new SCActBossStateChange { State = PBBossActState.Fight, StateEndTime = 600, BossLvl = 1 });
			var rows = PopupManager.Instance.BossWarRewardPopup.VictoryRewardGrid.ItemList.Where(i => i.gameObject.activeSelf);
			Assert.Equal(new[] { "BossWarRewardText 1-2", "BossWarRewardText 3" }, rows.Select(r => r.RankingLabel.text));
			PopupManager.Instance.HidePopup(PopupType.BossWarReward);
			Game.Click(Boss + "m_closeButton");
		}

		[Fact]
		public void BossHpLivesAndQuickenWhileCoolingDown()
		{
			// A 30 s cooldown makes the challenge button offer to quicken.
			UIBossWar ui = OpenBossWar(30);
			Game.Tick(35);
			Assert.Equal(S.BossWarQuicken, ui.m_challengeLabel.text);
			foreach (var hp in new[] { (1000UL, "5", "100%"), (200UL, "1", "100%"), (150UL, "1", "75%") })
			{
				// 1000 HP in lives of 200: full shows 5 lives at 100%, 200 shows 1 life at 100%,
				// and 150 shows 1 life at 75%.
				ui.SyncBossHP(1000, hp.Item1);
				Assert.Equal(new[] { hp.Item2, hp.Item3 }, new[] { ui.m_bossLifeLabel.text, ui.m_bossHPLabel.text });
			}

			// Skipping the cooldown costs BossWarQuickenGold (10) after a confirmation.
			int since = Game.SentCount;
			Game.Click(Boss + "m_challengeButton");
			Assert.Equal(string.Format(S.BossWarQuickenTips, 10), PopupManager.Instance.TwoButtonPopup.mDescLabel.text);
			Game.Click("UI Root/PopupManager/PopupTwoButton(Clone)/mComfirmButton");
			Assert.Equal(CSBossFight.OpType.Quick, Game.Sent<CSBossFight>(since).Op);
			// No reply to the quick fight is pushed here, so the wait popup is hidden by hand.
			PopupManager.Instance.HidePopup(PopupType.Wait);
			Game.Tick(61);
			Game.Click(Boss + "m_closeButton");
		}
	}
}
