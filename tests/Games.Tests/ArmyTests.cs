/*
 * Drives the client's army, part, supply line and campaign screens end to end. Each test boots the
 * game with Game.Boot, feeds server packets through Game.Push, clicks UI objects found by their
 * scene paths, and checks labels, client data and the requests the client sent. A test notes
 * Game.SentCount before a click and passes it to Game.Sent, or compares it again to show that a
 * click sent nothing. Several tests close the screens they opened before they end, and set back
 * values they changed, such as the attack bonus or the toolbox count.
 */
using System.Collections.Generic;
using System.Linq;
using Data;
using packet;
using UILogic;
using UnityEngine;
using Xunit;

namespace Games.Tests
{
	public class ArmyTests
	{
		/// <summary>
		/// Scene path prefix of the defence formation screen's instance; the label and button names
		/// below are appended to it.
		/// </summary>
		const string Embattle = "UI Root/UIManager/UIEmbattle(Clone)/";

		/// <summary>
		/// Reads the UILabel text of the object at a full scene path; for a path that matches
		/// nothing, GameObject.Find gives null and the GetComponent call then throws, so a wrong
		/// path fails with an exception rather than an assertion.
		/// </summary>
		static string Label(string path)
		{
			return GameObject.Find(path).GetComponent<UILabel>().text;
		}

		static bool Tipped(string text)
		{
			// True when any fly-tip item contains the text as a substring; Unity's
			// FindObjectsOfType returns only active objects, so a tip that has been deactivated is
			// not found here, unlike the exact-match helper in BaseTests, which includes inactive
			// ones.
			return Object.FindObjectsOfType(typeof(UIFlyTipsItem)).Any(i => ((UIFlyTipsItem)i).mTipsLabel.text.Contains(text));
		}

		/// <summary>
		/// Pushes a server change that sets one tank type's attack bonus to val, given as a
		/// fraction: 0.2 shows as +20 on a base attack of 100 in TankDepotAndTankInfo.
		/// </summary>
		static void Attack(PBTankType type, float val)
		{
			SCTroopsAddChange change = new SCTroopsAddChange();
			change.Add.Add(new SCTroopsAddChange.Addition { TType = type, AType = SCTroopsAddChange.AttrType.Attack, Val = val });
			Game.Push(change);
		}

		/// <summary>
		/// Pushes one troop change that sets the count of tank id in the given list (idle, repair,
		/// defence); pos picks the defence slot and stays 0 for the others. The tests push a count
		/// of 0 to clear an entry again.
		/// </summary>
		static void Troop(SCTroopChange.TroopType type, uint id, uint count, uint pos = 0)
		{
			Game.Push(new SCTroopChange { Type = type, ID = id, Count = count, Pos = pos });
		}

		[Fact]
		public void DefenceFormationAndRepair()
		{
			Game.Boot();
			Troop(SCTroopChange.TroopType.Idle, 1, 30);
			Troop(SCTroopChange.TroopType.Repair, 2, 3);
			Global.ShowBuildingUI(EBuildingIndex.StationTroops);
			// With 3 damaged tanks of the single id 2, the need-repair label is expected to read 1
			// while the gold sum reads 3.
			Assert.Equal("1", Label(Embattle + "mNeedRepairCountLabel"));
			Assert.Equal("3", Label(Embattle + "mGoldRepairSumCostLabel"));

			int since = Game.SentCount;
			// Repairing all with gold must send one request for tank 2, count 3, paid in gold. The
			// test then pushes both the server's reply and the troop change that empties the
			// repair list before it expects the no-repair tip.
			Game.Click(Embattle + "mGoldRepairAllButton");
			CSRepairTroops repair = Game.Sent<CSRepairTroops>(since);
			Assert.Equal((2u, 3u, CSRepairTroops.RepairType.Gold), (repair.TankID, repair.Count, repair.Type));
			Game.Push(new SCRepairTroopsBack { Code = 0, TankID = 2, Count = 3 });
			Troop(SCTroopChange.TroopType.Repair, 2, 0);
			Assert.True(GameObject.Find(Embattle + "mDontNeedRepairTipsLabel").activeSelf);

			// Slot 1 of the formation is picked and the select-army popup confirmed; the slot's
			// count label is read before the close, because the close leaves the screen.
			Game.Click(Embattle + "mEmbattleGO/ArmySetSpriteArray1");
			Game.Click("UI Root/PopupManager/PopupSelectArmy(Clone)/mComfirmButton");
			string shown = Label(Embattle + "mEmbattleGO/TankCountLabelArray1");
			since = Game.SentCount;
			Game.Click(Embattle + "mCloseButton");
			Assert.True(UIManager.Instance.IsShow(UIType.Main));        // closing saves the formation and leaves
			// Exactly one defence slot is saved, at position 1, with a count above 0 and within
			// the role's lead count; the label read before the close must be that count prefixed
			// by x.
			CSSetTroopDefense.Troop slot = Assert.Single(Game.Sent<CSSetTroopDefense>(since).Troops);
			Assert.Equal(1u, slot.Pos);
			Assert.True(slot.Count > 0 && slot.Count <= RoleBaseData.Instance.SumLeadCount);
			Assert.Equal("x" + slot.Count, shown);
			// Result code 5 is cast into the enum with no named value; the client is expected to
			// show it in a tip that contains errorCode=5.
			Game.Push(new SCSetTroopDefenseBack { Code = (SCSetTroopDefenseBack.Operation)5 });
			Assert.True(Tipped("errorCode=5"));
		}

		[Fact]
		public void AReconnectsTroopSnapshotRefreshesTheBasesDefenceTanks()
		{
			Game.Boot();
			// The test needs the base scene, where it looks for the defence tanks, so a boot that
			// ends on the world map is switched over with the main screen's switch.
			if (Scene.SceneManager.Instance.CurrSceneType == Scene.SceneType.World)
				UIManager.Instance.MainUI.EnterBaseShowMain();
			Assert.True(Game.TickUntil(() => Scene.SceneManager.Instance.CurrSceneType == Scene.SceneType.Base));
			// The server's troop snapshot after a lost connection, now with 5 Tanks in defence slot 1.
			SCRoleTroopInfo snapshot = Game.Snapshot<SCRoleTroopInfo>();
			snapshot.Troops.Add(new SCRoleTroopInfo.Troop { Type = (uint)SCTroopChange.TroopType.Defense, ID = 2, Count = 5, Pos = 1 });
			Game.Push(snapshot);
			// Single fails the test unless the pushed snapshot placed exactly one StaticTank with
			// id 2 under the defence tank manager.
			Logic.StaticTank tank = Logic.DefenseTankManager.Instance.GetComponentsInChildren<Logic.StaticTank>().Single(t => t.TankID == 2);
			// Emptying slot 1 must remove that tank. Unity's overloaded == makes tank == null true
			// for a destroyed object as well as for a real null.
			Troop(SCTroopChange.TroopType.Defense, 2, 0, 1);
			Assert.True(tank == null);
		}

		[Fact]
		public void TankDepotAndTankInfo()
		{
			Game.Boot();
			// 12 idle tanks of id 3, which the tank info screen is expected to name Cannon.
			Troop(SCTroopChange.TroopType.Idle, 3, 12);
			Global.ShowBuildingUI(EBuildingIndex.TankDepot);
			Assert.True(Game.TickUntil(() => Scene.SceneManager.Instance.CurrSceneType == Scene.SceneType.Warehouse));
			Game.Tick(5);
			// Takes the first StaticTank with id 3 among all those in the depot scene; a click on
			// its object opens the tank info screen, which the test waits for over several ticks.
			Logic.StaticTank tank = Object.FindObjectsOfType(typeof(Logic.StaticTank)).Cast<Logic.StaticTank>().First(t => t.TankID == 3);
			UICamera.Click(tank.gameObject);
			Assert.True(Game.TickUntil(() => UIManager.Instance.IsShow(UIType.TankInfo)));
			const string Info = "UI Root/UIManager/UITankInfo(Clone)/";
			Assert.Equal("Cannon", Label(Info + "m_nameLabel"));
			Assert.Equal("CurCount 12", Label(Info + "m_curCountLabel"));
			// Base crit of 10%, then the bonus part +0% after the colour tag.
			Assert.Equal("10%[61f2ff]+0%", Label(Info + "m_critLabel"));

			// A per-type bonus from the server: attack +20% shows on the screen and in the own power.
			Attack(PBTankType.Cannon, 0.2f);
			// A base attack of 100 with the 0.2 bonus shown as +20.
			Assert.Equal("100[61f2ff]+20", Label(Info + "m_attackLabel"));
			// Power per tank: Atk*PowerAtk*ratio + MaxHp + the rates (all weights 1 in baseFormula).
			Assert.Equal(2 * 1101.5f, Global.CalculateTankPower(3, 2), 2);
			// Two tanks at 1101.5 each without the server bonus; the own power, with the 20%
			// attack bonus still set, is 1121.5 per tank, which is 20 higher and matches the +20
			// attack at weight 1.
			Assert.Equal(2 * 1121.5f, Global.CalculateSelfTankPower(3, 2), 2);
			Attack(PBTankType.Cannon, 0);

			// Closing the info screen must return to the depot, and closing the depot must bring
			// back the base scene.
			Game.Click(Info + "m_closeButton");
			Assert.True(UIManager.Instance.IsShow(UIType.TankDepot));
			Game.Click("UI Root/UIManager/UITankDepot(Clone)/mCloseButton");
			Assert.True(Game.TickUntil(() => Scene.SceneManager.Instance.CurrSceneType == Scene.SceneType.Base));
		}

		[Fact]
		public void ThePowerScreenShowsWhereToGrow()
		{
			Game.Boot();
			UIManager.Instance.ShowUI(UIType.Main);
			Game.Click("UI Root/UIManager/UIMain(Clone)/mPowerGO");
			Assert.True(UIManager.Instance.IsShow(UIType.PowerLead));
			UIPowerItem[] rows = UIManager.Instance.PowerLeadUI.GetComponentsInChildren<UIPowerItem>();
			// Eight rows in this fixed order; the first row's description must begin with the
			// command book count text.
			Assert.Equal(new[] { "Commander", "Skills", "Science", "Part strength", "Part reform", "Tank quality", "Strongest tank", "Full troops" }, rows.Select(r => r.mNameLabel.text));
			Assert.StartsWith("Command books: ", rows[0].mDescLabel.text);
			// A click on the first row's icon opens the tips popup with the growth hint. The test
			// hides that popup itself before it closes the screen.
			UICamera.Click(rows[0].mIconSprite.gameObject);
			Assert.Equal("Raise the commander level", PopupManager.Instance.TipsPopup.mTipsLabel.text);
			PopupManager.Instance.HidePopup(PopupType.Tips);
			Game.Click("UI Root/UIManager/UIPowerLead(Clone)/mCloseButton");
		}

		[Fact]
		public void PartStrengthenAndEquip()
		{
			Game.Boot();
			// Adds part item 1001 with unique id 501, so the workshop lists it; the depot slot is
			// then found by that UID.
			SCRoleItemAdd add = new SCRoleItemAdd();
			add.Items.Add(new SCRoleItemInfo.Item { ID = 1001, Count = 1, UID = 501 });
			Game.Push(add);
			Global.ShowBuildingUI(EBuildingIndex.PartWorkshop);
			Assert.True(UIManager.Instance.IsShow(UIType.Part));
			UIDepotPartItem slot = Object.FindObjectsOfType(typeof(UIDepotPartItem)).Cast<UIDepotPartItem>().Single(i => i.ItemData.Part.UID == 501);
			Game.Click(slot.mIconSprite);
			const string Popup = "UI Root/PopupManager/PopupPartInfo(Clone)/";
			// Attr 1=10;2=5 at strength 0: hp 10 + attack 5 (formula weights 1).
			Assert.Equal("partStrengthInfo 15", Label(Popup + "mStrengthInfoLabel"));

			Game.Click(Popup + "mStrengthButton");
			// Two toolboxes (partFormula.StrengSuccessItem 1) picked, then an item change refills the screen: the
			// selection is dropped with its label, and the request carries none.
			UIPartStrengthen strengthen = UIManager.Instance.PartStrengthenUI;
			// The current toolbox count is saved so that it can be pushed back before the
			// strengthening result.
			uint boxes = RoleItemData.Instance.GetCount(1);
			// A count of 3 allows two picks. The second push of the same count is the item change
			// that must drop the selected 2 back to 0.
			Game.Push(new SCRoleItemChange { ID = 1, Count = 3 });
			Game.Click(strengthen.mAddButton);
			Game.Click(strengthen.mAddButton);
			Assert.Equal("2", strengthen.mSelectedToolBoxLabel.text);
			Game.Push(new SCRoleItemChange { ID = 1, Count = 3 });
			Assert.Equal("0", strengthen.mSelectedToolBoxLabel.text);
			int since = Game.SentCount;
			Game.Click("UI Root/UIManager/UIPartStrengthen(Clone)/mStrengthButton");
			Assert.Equal(501u, Game.Sent<CSStrengPart>(since).UID);
			Assert.Equal(0u, Game.Sent<CSStrengPart>(since).ItemCount);
			// The saved toolbox count is pushed back first; a success result at level 1 must then
			// raise the stored strength level of part 501 to 1.
			Game.Push(new SCRoleItemChange { ID = 1, Count = boxes });
			Game.Push(new SCStrengPartResult { IsSuccess = true, UID = 501, StrengLvl = 1 });
			Assert.Equal(1u, RoleItemData.Instance.GetPartStrengthLvl(501));
			Game.Click("UI Root/UIManager/UIPartStrengthen(Clone)/mCloseButton");

			// Reopens the part popup from the same depot slot. Equipping sends the UID, and a
			// success reply must mark that part in use in the equip list.
			Game.Click(slot.mIconSprite);
			since = Game.SentCount;
			Game.Click(Popup + "mEquipButton");
			Assert.Equal(501u, Game.Sent<CSEquipPart>(since).UID);
			Game.Push(new SCEquipPartBack { Code = SCEquipPartBack.ErrorCode.Success });
			Assert.Equal(EPartState.Use, RoleItemData.Instance.GetEquipPartList().Single(d => d.Part.UID == 501).Part.State);
			Game.Click("UI Root/UIManager/UIPart(Clone)/mCloseButton");
		}

		[Fact]
		public void SupplyLineResultSweepAndReset()
		{
			Game.Boot();
			UIManager.Instance.PartUI.ShowTab(EPartTab.SupplyLines);
			const string Part = "UI Root/UIManager/UIPart(Clone)/";
			UISupplyItem line = Object.FindObjectsOfType(typeof(UISupplyItem)).Cast<UISupplyItem>().Single(i => i.ID == 1);
			Assert.True(line.GetCanAttack());
			// A won attack with 3 stars: the line is full-star beaten and closed for today.
			Game.Push(new SCSupplyLineReturn { ID = 1, Assess = 3, Exp = 10, Prestige = 5 });
			// After the 3-star result, the third star toggle is on, the line can no longer be
			// attacked, and the count of attackable lines drops to 0.
			Assert.Equal(ESupplyState.FullStarBeat, line.State);
			Assert.True(line.mStarToggleArray[2].value);
			Assert.False(line.GetCanAttack());
			Assert.Equal("curCanAttackSupplyTips 0", Label(Part + "mCanAttackCountLabel"));

			// Sweeping needs VIP partFormula.MopUpReqVIPLvl (1): refused at VIP 0.
			int since = Game.SentCount;
			Game.Click(Part + "mMopUpButton");
			Assert.Equal(since, Game.SentCount);

			// Reset: the first of today costs supplyResetCost row 1 (10 gold), after a confirm.
			Game.Click(Part + "mResetButton");
			Assert.Equal("ResetSupplyTips 10", Label("UI Root/PopupManager/PopupTwoButton(Clone)/mDescLabel"));
			Game.Click("UI Root/PopupManager/PopupTwoButton(Clone)/mComfirmButton");
			// Game.Sent is called for a CSRefSupplyLine after the confirm, but none of its fields
			// are checked; since still holds the count from before the refused sweep, which sent
			// nothing.
			Game.Sent<CSRefSupplyLine>(since);
			Game.Push(new SCRefSupplyLineBack { Code = 0 });
			Assert.True(line.GetCanAttack());
			// A successful reset must make the line attackable again and leave 2 resets for the
			// day.
			Assert.Equal("supplySurplusResetCount 2", Label(Part + "mSurplusResetCountLabel"));
			Game.Click(Part + "mCloseButton");
		}

		[Fact]
		public void CampaignStarsAndChapterBox()
		{
			Game.Boot();
			// The campaign map from the main screen, filled from the login snapshot: chapter 1 holds 9 stars, its stage 1
			// was won with 3.
			UIManager.Instance.ShowUI(UIType.Main);
			Game.Click("UI Root/UIManager/UIMain(Clone)/mPointsButton");
			UIPoints points = UIManager.Instance.PointsUI;
			Assert.True(UIManager.Instance.IsShow(UIType.Points));
			// The tuple compares the first chapter's name and star text, 3 of 9 stars.
			Assert.Equal(("Chapter 1", "3/9"), (points.PointsGOAry[0].NameLabel.text, points.PointsGOAry[0].SumStarLabel.text));
			// A click on the chapter moves the aim with the map's clicks off; the chapter sprite's tween then ends, which
			// takes clicks again and opens the chapter.
			Assert.True(UICamera.Click(points.PointsGOAry[0].PointsSprite.gameObject));
			Assert.False(points.CloseBoxCollider.enabled);
			Assert.True(Game.TickUntil(() => points.CloseBoxCollider.enabled, 90));
			Assert.True(UIManager.Instance.IsShow(UIType.MinPoints));
			const string Min = "UI Root/UIManager/UIMinPoints(Clone)/";
			Assert.Equal("3/9", Label(Min + "SumStarLabel"));
			Assert.Equal("Checkpoint 1", Label(Min + "NameLabel"));

			// The first box needs 3 stars: claim it.
			int since = Game.SentCount;
			// The first box of chapter 1 is sent as reward index 0.
			Game.Click(Min + "BoxArray0/BoxSprite");
			CSGetChapterReward claim = Game.Sent<CSGetChapterReward>(since);
			Assert.Equal((1u, 0u), (claim.ChapterID, claim.RewardIndex));
			// Failing code 3 must tip errorCode=3. The success that follows marks the box as
			// claimed, and a second click then sends nothing, as the unchanged SentCount shows.
			Game.Push(new SCGetChapterRewardResult { Code = 3, ChapterID = 1, RewardIndex = 0 });
			Assert.True(Tipped("errorCode=3"));
			Game.Push(new SCGetChapterRewardResult { Code = 0, ChapterID = 1, RewardIndex = 0 });
			since = Game.SentCount;
			Game.Click(Min + "BoxArray0/BoxSprite");
			Assert.Equal(since, Game.SentCount);
			Game.Click(Min + "CloseButton");
		}

		[Fact]
		public void RepairCostsAndUsableTanks()
		{
			Game.Boot();
			// Rocket Car: repair 2.5 gold and 3 amethyst a tank; gold is rounded up per stack.
			Troop(SCTroopChange.TroopType.Repair, 4, 3);
			// 3 tanks at 2.5 gold give 7.5, rounded up to 8; at 3 amethyst each they give 9.
			Assert.Equal(8u, RoleTroopData.Instance.GetSumRepairCostGold());
			Assert.Equal(9u, RoleTroopData.Instance.GetSumRepairCostAmethyst());
			Troop(SCTroopChange.TroopType.Repair, 4, 0);
			Assert.Equal(0u, RoleTroopData.Instance.GetSumRepairCostGold());

			// Usable: idle plus every defence slot of that tank, not the damaged ones.
			Troop(SCTroopChange.TroopType.Idle, 4, 20);
			Troop(SCTroopChange.TroopType.Defense, 4, 7, 5);
			Troop(SCTroopChange.TroopType.Repair, 4, 2);
			// 20 idle plus 7 in defence slot 5 gives 27, with the 2 damaged left out; an id with
			// no troops gives 0.
			Assert.Equal(27u, RoleTroopData.Instance.GetUsableTankCount(4));
			Assert.Equal(0u, RoleTroopData.Instance.GetUsableTankCount(99));
			Troop(SCTroopChange.TroopType.Defense, 4, 0, 5);
			Troop(SCTroopChange.TroopType.Repair, 4, 0);
			// With the defence slot and the repairs cleared, only the 20 idle tanks remain usable.
			Assert.Equal(20u, RoleTroopData.Instance.GetUsableTankCount(4));
		}

		[Fact]
		public void DepotChipsFollowTheirCount()
		{
			Game.Boot();
			Global.ShowBuildingUI(EBuildingIndex.PartWorkshop);
			UIPart part = UIManager.Instance.PartUI;
			// Assert.True on UICamera.Click fails the test if a tab click is not taken.
			Assert.True(UICamera.Click(part.mDepotTabToggle.gameObject));
			Assert.True(UICamera.Click(part.mDepotChipToggle.gameObject));
			// The login snapshot's 12 chips of part 1002, which composes from 10.
			UIDepotChipItem chip = part.mDepotChipGrid.GetComponentsInChildren<UIDepotChipItem>(true).Single(i => i.ID == 1002);
			// 12 is at least the 10 needed to compose, so the count uses the enough-colour key; a
			// count of 2 switches it to the not-enough key.
			Assert.Equal("chipCountEnoughColor x12", chip.mCountLabel.text);
			Game.Push(new SCRoleItemChange { ID = 1002, Count = 2 });
			Assert.Equal("chipCountNotEnoughColor x2", chip.mCountLabel.text);
			// Decomposing them: a class-2 chip gives DecPieceClass2GetCount (1) components.
			Game.Click(chip.mIconSprite);
			Game.Click(PopupManager.Instance.ChipInfoPopup.mResolveButton);
			// 2 chips at 1 component each: the single resolve row must show x2.
			Assert.Equal("x2", PopupManager.Instance.ResolveSinglePopup.GetComponentsInChildren<UIResolveItem>().Single().mCountLabel.text);
			Game.Click(PopupManager.Instance.ResolveSinglePopup.mCloseButton);
			Game.Click(PopupManager.Instance.ChipInfoPopup.mCloseButton);
			Game.Click("UI Root/UIManager/UIPart(Clone)/mCloseButton");
		}

		[Fact]
		public void PartStrengthFormulas()
		{
			Game.Boot();
			// Part 1001: Attr 1=10;2=5 (hp, attack), ReformAdd 1=2;2=1.
			PartAddInfo add = Global.AnalyzePartAddInfo(1001, 2, 1);
			// Strength level 2 and reform level 1 of part 1001. The S values are the base
			// attributes and the R values the ReformAdd ones, so the single part's strength is
			// (10*3+2) + (5*3+1) = 32 + 16 = 48.
			Assert.Equal((10f, 5f, 2f, 1f), (add.SHP, add.SAttack, add.RHP, add.RAttack));
			// Strength level s counts s+1 times, reform level r times: (10*3+2) + (5*3+1).
			Assert.Equal(48u, Global.CalculateSinglePartStrength(add));
			// A chip (type 2) has no reform bonus.
			Assert.Equal(0f, Global.AnalyzePartAddInfo(1002, 0, 3).RHP);
			// A tank's whole set: the weighted sum, truncated.
			Assert.Equal(18u, Global.CalculateTankEquipPartStrength(new AdditionData { AddHp = 10.6f, AddAtk = 5, AddDefense = 1, AddBreak = 2 }));

			// Pairs of id=count separated by semicolons. A repeated id must throw
			// ArgumentException, and the text null must throw FormatException.
			Dictionary<uint, uint> req = Global.AnalyzeReformReqStr("101=2;102=5");
			Assert.Equal(new Dictionary<uint, uint> { { 101, 2 }, { 102, 5 } }, req);
			Assert.Throws<System.ArgumentException>(() => Global.AnalyzeReformReqStr("101=2;101=3"));
			Assert.Throws<System.FormatException>(() => Global.AnalyzeReformReqStr("null"));
		}
	}
}
