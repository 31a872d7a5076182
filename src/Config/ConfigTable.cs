/*
 * Declares plain data-holder classes for configuration records. Every member is a public, mutable
 * instance field, and there are no constructors, methods or validation, so a new instance starts
 * with every string null, every number zero and every bool false. The fields are only primitives
 * and strings, so no class refers to another, and the only type relation is
 * AutoCameraControllerInfo extending CameraControllerInfo with one extra field. No state is static
 * or shared between instances, and no call order is needed; readers must handle the defaults for
 * any field that was never assigned.
 */
using System;
using UnityEngine;


namespace Config
{
	/// <summary>
	/// Holds one string per message or label, each as its own field. Being a class, an instance is
	/// passed by reference, so a change made through one holder is seen by every other holder of
	/// the same object. An unassigned field reads as null, not empty: concatenating it leaves the
	/// other operand unchanged, while calling a member such as Length on it throws
	/// NullReferenceException.
	/// </summary>
	public class SingleInfo
		{
        public string GuildChangePosNameDesStr;
        public string GuildChangePosNameNullTips;
        public string GuildLeaderChangeSuccessTips;
        public string GuildPosChangeSuccessTips;
		public string GuildPosEqualsTipsStr;
        public string GuildPosChangeTipsStr;
        /// <summary>
        /// The four numbered position-name fields are separate members, not an array. Code that
        /// picks one by number must map 0..3 to the matching field itself, and a value outside that
        /// range has no field to map to.
        /// </summary>
        public string GuildPosName0;
        public string GuildPosName1;
        public string GuildPosName2;
        public string GuildPosName3;
        public string GuildDefenceTips;
		public string ConfirmTransferHeads;
		public string JoinGuildTipsStr; 
		public string ChangeCityPositionTips;
		public string BagItemUseBtnStr;
		public string BagItemGiveBtnStr2;
		public string cmdTips;
		public string prestigeTips;
		public string cmdCenterDesc;
		public string rankTips;
		public string partTips;
		public string depotTips;
		public string resolveTips;
		public string supplyTips;
		public string curCanAttackSupplyTips;
		public string supplySurplusResetCount;
		public string supplyOpenTips;
		public string supplyMopUpTips;
		public string alreadyBeat;
		public string supplyMopupButtonTips;
		public string goldNotEnoughTips;
		public string reachResetLimit;
		public string resolveMultiNullTips;
		public string equipSuccess;
	    public string unEquipSuccess;
        public string chipName;
		public string mopUpSupplyComplete;
		public string mopUpBeatInfo;
		public string mopUpStr;
		public string hasNotPartResolve;
		public string hasNotChipResolve;
		public string count;
		public string getWay;
		public string chipCountNotEnoughColor;
		public string chipCountEnoughColor;
		public string quickenUpSuccess;
		public string resolveMultiSuccess;
		public string cancelUpSuccess;
		public string resolveSuccessGet;
		public string spyComfirmTips;
		public string spyOutputDesc;
		public string spyGatherDesc;
		public string amethystNotEnoughTips;
		public string deleteCollectTips;
		public string collectExistsTips;
		public string collectLimitTips;
		public string hasNotCanMopUpSupply;
		public string resetSupplySuccess;
		public string buildingUpSuccess;
		public string unlockNewScience;
		public string unlockNewLegionScience;
		public string unlockNewTank;
		public string mopUpGetItemColor;
		public string installSuccess;        
		public string ownItemCount;
		public string cancelUpgrade;
		public string removeResBuild;
		public string cancelProduce;
		public string notEquipPart;
		public string buySeatVIPNotEnough;
		public string seatAlreadyFull;
		public string buySeatCostTips;
		public string buySeatSuccess;
		public string withoutSelectableTank;
		public string produceSuccess;
		public string scienceUpSuccess;
		public string troopLeaveTips;
		public string gatherReturnDlg;
		public string troopReturnTips;
		public string protectTips;
		public string cancelProtectDlg;
		public string underaAttackTips;
		public string costGoldBuyEnergy;
		public string buyEnergySuccess;
		public string resetSkill;
		public string resetSkillSuccess;
		public string troopCountReachLimitDlg;
		public string energyNotEnough;
        public string mailFrom;
        public string mailTo;
        public string titleAttackReport;
        public string titleUnderAttackReport;
        public string titleScoutReport;
        public string titleReturnReport;
        public string unreadMail;
        public string sumMail;
        public string clearAllAccept;
        public string clearAllReport;
        public string clearAllSend;
        public string sender;
        public string accepter;
        public string needInputName;
        public string needInputContent;
        public string userNotExist;
        public string mailSendSuccess;
        public string checkMail;
        public string writeMail;
        public string contactsReachMax;
        public string notAddContacts;
        public string battleTime;
        public string battlePlace;
        public string attackBase;
        public string attackRes;
        public string attackResPlayer;
        public string defenseBase;
        public string defenseRes;
        public string defenseLegion;
        public string honor;
        public string exploit;
        public string attackVictory;
        public string attackFail;
        public string defenseVictory;
        public string defenseFail;
        public string partCompInfo;
        public string repairTankTips;
        public string attackerStr;
        public string defenderStr;
        public string inputNameIsEmpty;
        public string cantSendEmpty;
        public string selectServerTips;
        public string sysMsg;
        public string maskReachMax;
        public string notAddMask;
        public string addPlayerToMask;
        public string addMaskSuccess;
        public string addContactsSuccess;
        public string powerStr;
        public string armyGroupStr;
        public string nilStr;
        public string skillTips;
        public string useItemMoveBaseDlg;
        public string costGoldMoveBaseDlg;
        public string sendReportSuccess;
        public string addPlayerToContacts;
        public string removePlayerFromMask;
        public string removePlayerFormContacts;
        public string chatContainMask;
        public string buyGoodsSuccess;
        public string RedBagGiveSuccessStr;
        public string buyGoodsTips;
        public string ownGoldCount;
        public string depotResOutput;
        public string propCount;
		public string errorDisconnectTips;
		public string disconnectTips;
		public string repeatLogin;
		public string sumLeadCount;
		public string dayBuyEnergyReachLimit;
		public string curRankName;
		public string roleNameIsEmpty;
		public string roleNameLengthNotEnough;
		public string createRoleSuccess;
		public string roleNameLengthOverflow;
		public string armyAttackStr;
		public string armyDefenseStr;
		public string armyGoOutStr;
		public string worldSceneOpenTips;
		public string rankLeadCount;
		public string cmdLeadCount;
		public string attackEmbatteEmptyTips;
		public string curOwnSkillBookCount;
		public string curIdleLand;
		public string alreadyBuildResCount;
		public string noIdleLandTips;
		public string removeResSuccess;
		public string partStrengthInfo;
		public string reformLvlInfo;
		public string strengthLvlInfo;
		public string partForInfo;
		public string attackAddInfo;
		public string hpAddInfo;
		public string protectionAddInfo;
		public string breakUpAddInfo;
		public string installForInfo;
		public string rUpReformLvlInfo;
		public string rUpStrengthLvlInfo;
		public string upAttackAddInfo;
		public string upHPAddInfo;
		public string upProtectionAddInfo;
		public string upBreakUpAddInfo;
		public string attackAddStr;
		public string hpAddStr;
		public string protectionAddStr;
		public string breakUpAddStr;
		public string sUpStrengthLvlInfo;
		public string sUpSuccessRate;
		public string strengthLvlStr;
		public string reformLvlStr;
		public string resolveMultiTips;
		public string ownAndReqItem;
		public string toolBoxCount;
		public string buildingLockTips;
		public string featureNotOpenTips;
		public string allSkillLvlEqual0Tips;
		public string cmdRoleLvlReachMost;
		public string nextCmdLvlTips;
		public string upCmdTips;
		public string cmdBookNotEnoughTips;
		public string cmdUpSuccess;
		public string costMoneyDecorateTips;
		public string scienceOpenTips;
		public string scienceFullLvlTips;
		public string waitingStr;
		public string curTankCount;
		public string curTankAttackVal;
		public string curTankHPVal; 
		public string curTankLoadVal;
		public string produceCount;
		public string meStr;
		public string strengthReqAmethyst;
		public string signInDays;
		public string signInTips;
		public string RedBagActivityTipStr;
		public string RedBagActivityContent;
		public string addUpAwardTips;
		public string vipDoubleAwardTips;
		public string doubleAwardTips;
		public string alreadySignInTips;
		public string signInAwardSuccess;
		public string whatChapter;
		public string perfectDataTips;
		public string commitDataSuccess;
		public string activitySurplusTime;
		public string awardSurplusTime;
		public string sevenDaysActivityTips;
		public string activityDoneTips;
		public string sevenDaysTips;
		public string sevenDaysAwardReqLvl;
		public string sevenDaysAwardCurLvl;
		public string awardSevenDaysTips;
		public string awardGoldSuccessTips;
		public string awardRealSuccessTips;
		public string realRewardTips;
		public string isComfirmAwardGold;
		public string isComfirmAwardQCoins;
		public string completeDataTips;
		public string scienceUpLvlName;
		public string scienceLvlName;
		/// <summary>
		/// A distinct member from ownGoldCount declared earlier; assigning one leaves the other at
		/// its own value, null if never set.
		/// </summary>
		public string ownGoldCount1;
		public string ownVIPLvl;
		public string rechargeVIPTips;
		public string nextVIPTips;
		public string highestVIPLvlTips;
		public string rechargeSuccess;
		public string getGoods;
		public string oneKeyRepairTips;
		public string oneKeyRepairNotEnough;
		public string lockLandTips;
		public string WarningAttackDesc;
		public string WarningAttackPos;
		public string WarningAttackReachTime;
		public string antEmptyTips;
		public string pwdEmptyTips;
		public string antSoShortTips;
		public string pwdSoShortTips;
		public string GuildIsEmptyTips;
		public string CreateGuildSuccess;
		public string CreateGuildResNotEnough;
		public string JoinGuildReqPower;
		public string AllCanJoinWay;
		public string NeedApplyJoinWay;
		public string ApplyWaitTips;
		public string JoinGuildSuccessTips;
		public string CancelApplyTips;
		public string QuitGuildTips;
		public string InputErrorTips;
		public string QuitGuildSuccess;
		public string DoyenQuitGuildTips;
		public string DemiseDoyenTips;
		public string KickOutGuildTips;
		public string PromoteViceDoyenTips;
		public string GuildDoyenStr;
		public string GuildViceDoyenStr;
		public string GuildMemberStr;
		public string DayStr;
		public string HourStr;
		public string MinuteStr;
		public string SecondsStr;
		public string LastLoginTime;
		public string DismissViceDoyenTips;
		public string GuildMemberCount;
		public string SaveSignatureSuccess;
		public string OpApplyListSuccess;
		public string ForcedLeaveGuildTips;
		public string DoyenQuitGuildComfirmTips;
		/// <summary>
		/// Despite its name, EmptyStr starts as null like every other field here, not as
		/// string.Empty, until something assigns it.
		/// </summary>
		public string EmptyStr;
		public string AlreadyAwardTips;
		public string NotJoinGuildTips;
		public string DayDonateCount;
		public string GuildAddScience;
		public string GuildAddDonation;
		public string GuildAddPrestige;
		public string GuildAddHonor;
		public string GuildAddFund;
		public string DonateReqRes;
		public string DonateOwnRes;
		public string DonateTips;
		public string GuildLvlScienceDesc;
		public string LvlStr;
		public string AlreadyFullLvlStr;
		public string GuildScienceName;
        public string GuildUnlockTips;
        public string GuildShopPropTips; 
        public string GuildShopGemTips; 
		public string ExchangeNotEnoughTips;
		public string ReachExchangeMaxCountTips;
		public string QuartermasterBoxTips;
		public string StationTroopsStr; 
		public string AttackStr;
		public string TroopsNotExistTips;
		public string CurEnergyStr;
		public string StoreProtectDesc;
		public string ResetSupplyTips;
		public string StrengthPartFail;
		public string UpArrow;
		public string DownArrow;
		public string ResetSupplyReachVIPMaxCount;
		public string ReachMaxStrengthLvl;
		public string ReachMaxReformLvl;
		public string SkillUpSuccess;
		public string SkillReachMaxLvl;
		public string CmdSuccessRate;
		public string PopupTipsTitle;
		public string UseGoodsSuccess;
		public string PartLockTips;
		public string CurVersionNotOpenTips;
		public string SendMailToOneselfTips;
		public string RegisterSuccess;
		public string CurCount;
		public string CannotUpgrade;
		public string DecorateSuccess;
		public string CostStr;
		public string LeadCountStr;
		public string RoundStr;
		public string LoginSuccess;
		public string CmdStr;
		public string PrestigeStr;
		public string NeedNLvlTankFact;
		public string WaitQueueFullTips;
		public string BuildingFullLvlTips;
		public string ConnectFailed;
		public string JoinGuildTimeNotEnoughTips;
		public string RankShortTips;
		public string StationTroopsTips;
		public string AlreadyOccupyPosTips;
		public string GuildNameTooShortTips;
		public string DefenseEmbattleDesc;
		public string EmbattleLeadCount;
		public string TargetPosition;
		public string NotReachWorldSceneOpenLvl;
		public string PartStrengthFullLvlTips;
		public string PartReformFullLvlTips;
		public string OwnAmethystCount;
		public string AddUpRechargeTips;
		public string OneKeyRepairNeedAmetyhst;
		public string UseOmnipotentChipTips;
		public string ClickOmnipotentChipTips;
		public string NewbiePowerSupplyDesc;
		public string FirstRechargeGiftDesc;
		public string SaidToWho;
		public string SaidToMe;
		public string StrengthPartSuccess;
		public string ReformPartSuccess;
		public string PopupSignInDesc;
		public string DissatisfySevenDaysAward;
		public string SpyAlreadyOccupyPosTips;
		public string AlreadyAwardStr;
		public string LvlNotEnough;
		public string GoldStr;
		public string BuyGrowthPlanSuccess;
		public string ReqVIPLvl;
		public string BuyGrowthPlanTips;
		public string WhatDay;
		public string KeepPossyTips;
		public string GoldDesc;
		public string SlotTips;
		public string FreeStr;
		public string GetGoodsTips;
		public string AdvancedLotteryOpenTips;
		public string LimitBuyTips;
		public string WelcomeDesc;
		public string RechargeRewardTips;
		public string OnlineRewardTips;
		public string ReSignInTips;
		public string AwardOnlineTips;
		public string RechargeCardTips;
		public string ForeverStr;
		public string SurplusDays;
		public string VIPWelfareTips;
		public string GrowthPlanDesc;
		public string RechargeCardDesc;
		public string AwardStr;
		public string GetRewardStr;
		public string ConnectTimeoutStr;
		public string CmdCenterLvlNotEnoughTips;
		public string RechargeUnOpenTips;
		public string BuyResCountTips;
		public string YouChallengeWhoStr;
		public string WhoChallengeYouStr;
		public string RankingUnChangeStr;
		public string EnemyWithoutSetTroopTips;
		public string SelfWithoutSetTroopTips;
		public string PracticeChallengeTips;
		public string BuyPracticeReachTopLimitTips;
		public string BuyPracticeReachTopVIPMaxLvTips;
		public string WithoutPracticeVictoryTips;
		public string WeChallengeWhoStr;
		public string WhoChallengeWeStr;
		public string OurRankingUpStr;
		public string OurRankingDownStr;
		public string OurRankingUnChangeStr;
		public string BuyOncePracticeCountTips;
		public string SaveSetTroopSuccess;
		public string OpenFeatureReqRoleLvl;
		public string BattleReportStr;
		public string PracticeRecordStr;
		public string WithoutSetTroopTips; 
		public string GuildCopyNotOpenTips;
		public string NotJoinGuildCopyTips;
		public string EmptyExchangeCodeTips;
		public string ExchangeRewardSuccess;
		public string NotInDateUseExchangeCodeTips;
		public string StrengthReqLvlNotEnough;
		public string RoleBoyName;
		public string RoleBoyDesc;
		public string RoleGirlName;
		public string RoleGirlDesc;
		public string RecommendTask;
		public string CloseTaskGuide;
		public string OpenTaskGuide;
		public string UseChangeBasePosSuccess;
		public string ApplyStr;
		public string GuildDepotTips;
		public string ApplyGoodsSuccess;
		public string AwardGoodsSuccess;
		/// <summary>
		/// These AttackBoss fields share their names with fields in ColorInfo, but they belong to
		/// different classes, so setting one set never changes the other.
		/// </summary>
		public string AttackBossCommon;
		public string AttackBossHighHurt;
		public string AttackBossDestroyBattery;
		public string AttackBossDestroy;
		public string AttackBossGetItem;
		public string BossWarChallenge;
		public string BossWarQuicken;
		public string BossWarQuickenTips;
		public string PartOpenReqRoleLvlTips;
		public string BossWarTips;
		public string CantSaidToSelf;
		public string BuySeatGoldNotEnoughTips;
        public string DeleteRewardMailTips;
		/// <summary>
		/// IconInfo declares fields with these same WorldTip names; each class holds its own
		/// independent copies.
		/// </summary>
		public string WorldTipScout;
		public string WorldTipMove;
		public string WorldTipAttack;
		public string WorldTipLegionAttack;
		public string WorldTipReturnBase;
		public string WorldTipCheckInfo;
		public string WorldTipCollect;
		public string WorldTipBuff;
		public string WorldTipSupport;
		public string ArmyWarNotJoinArmyTips;
		public string ArmyWarNotReachLvlTips;
		public string WithoutBattlePlaybackTips;
		public string ArmyWarNotStartedUpBuffTips;
		public string ArmyWarNotOpen;
		public string ArmyWarAttackPointFailInfo;
		public string ArmyWarAttackPointSuccessInfo;
		public string ArmyWarDefenderPointSuccessInfo;
		public string ArmyWarDefenderPointFailInfo;
		public string ArmyWarAttackPointInfo;
		public string WithoutBattleLogTips;
		public string ArmyWarFightLogSendSuccessTips;
		public string CenterCityNotOpen;
		public string CellNotOpen;
		public string GoldRechargeStr;
		public string GoldSpeedStr;
		public string GoldRechargeTipsStr;
		public string GoldSpeedTipsStr;
		public string GoldSpeedUnEnoughTipsStr;
		public string ItemSpeedTimeTipsStr;
		public string SpeedSuccessTipsStr;
		public string ArmyWarUpBuffSuccessTips;
		public string BossWarRewardText;
		public string ArmyWarSingleRule;
		public string EmptyGroundName;
		public string NeedEquipRoleLvStr;
		public string UsePracticePropSuccess;
		public string BuyAndUsePracticePropSuccess;
		public string EquipPartLvlNotEnoughTips;
		public string UpCmdFailed;
		public string ArmyWarBuffLvl;
		public string ArmyWarBuffReachMaxLvl;
		public string OnClickUseSpeedItem;
		public string HaveNoSpeedItem;
		public string LotteryGoldNotEnough;
		public string WorldChatLvLimit;
		public string RedBagInputTips;
		public string RedBagCountStr;
		public string WorldChatTimeLimit;
		public string LoginFailedTips;
		public string ArmySelectTips;
		public string NoCheckDefenceTips;
		public string EnemyWithoutSetTroopsTips;
		public string ArmyNoDamageTips;
		public string ArmyMinDamageTips;
		public string ArmyMaxDamageTips;
		public string ArmyPowerEqualDamageTips;
		public string RecommendTaskOverTips;
		public string UseMultiGoodsTips;
		public string LotteryBuyGoldEnoughTips;
		public string LotteryBuyGoldNotEnoughTips;
		public string ResRobbedState;
		public string ResStoppedState;
		public string ResProtectedState;
		public string ArmyWarBuffTime;
		public string PositionPropTips;
		public string InputIsEmptyTips;
        public string PositionIsSelfTips;
		public string PositionSuccessTips;
		public string PositionBaseReport;
		public string PositionResSuccessReport;
		public string PositionResFailReport;
		public string DataErrorTips;
		public string PositionBaseTitle;
		public string PositionResTitle;
		public string PositionShareMsgFormat;
		public string ChangeMemberPosTips;



	}

    /// <summary>
    /// Mixes unsigned fields (ID, inBagShow, ItemType, bagArrange, Price) with signed Int32 fields
    /// (FunctionType, isEffect, filterType). Only the signed ones can hold a negative value.
    /// Assigning a negative constant to a UInt32 field does not compile without an explicit cast.
    /// </summary>
    public class ItemInfo
    {
		public UInt32 ID;
		public string Name;
		public string description;
		public string UseSuccessDesc;
		public UInt32 inBagShow;
		public UInt32 ItemType;
		public Int32 FunctionType;
		public string Buff;
		public Int32 isEffect;
		public string icon;
		public string iconbg;
		public UInt32 bagArrange;
		public Int32 filterType;
		/// <summary>
		/// UInt32 tops out at 4,294,967,295, and unchecked arithmetic on it wraps silently. For
		/// example, 3,000,000,000 * 2 becomes 1,705,032,704 rather than failing.
		/// </summary>
		public UInt32 Price;
    }

	/// <summary>
	/// AddPrestige, MoneyType and Money are all UInt32, so zero is the lowest value any of them can
	/// take, and an unset row reads as zero for all three.
	/// </summary>
	public class DecorateInfo
	{
		public UInt32 ID;
		public string name;
		public string icon;
		public UInt32 AddPrestige;
		public UInt32 MoneyType;
		public UInt32 Money;
	}

    /// <summary>
    /// BuffRefID and TankType hold bare numbers, not object references. Nothing in this class
    /// checks that a record with a matching number exists.
    /// </summary>
    public class SkillInfo
    {
		public UInt32 ID;
		public string Name;
		public string icon;
		public string desc;
		public string shortDesc;
		public UInt32 BuffRefID;
		public UInt32 TankType;
		public UInt32 LvLimit;
    }

	/// <summary>
	/// One row of three unsigned values with no lookup of its own. Finding the row for a given
	/// SkillLevel means searching whatever collection holds many instances.
	/// </summary>
	public class SkillUpReqInfo
	{
		public UInt32 SkillLevel;
		public UInt32 ReqPlayerLevel;
		public UInt32 ReqCount;
	}

    /// <summary>
    /// IsFightType is declared UInt32 rather than bool, so it can hold values other than 0 and 1. A
    /// reader has to decide how to treat those values.
    /// </summary>
    public class ScienceInfo
    {
		public UInt32 Type;
		public string icon;
		public string Name;
		public UInt32 ReqScienceCenterLevel;
		public UInt32 MaxLevel;
		public string desc;
		public UInt32 BuffID;
		public UInt32 IsFightType;
    }

    /// <summary>
    /// All cost fields are UInt32. Subtracting a cost from a smaller unsigned balance in an
    /// unchecked context wraps instead of going negative: 100u - 150u gives 4,294,967,246.
    /// </summary>
    public class ScienceUpReqInfo
    {
		public UInt32 ID;
		public UInt32 ScienceType;
		public UInt32 Level;
		public UInt32 ReqScienceCenterLevel;
		public UInt32 ReqPrestige;
		public UInt32 ReqCrys;
		public UInt32 ReqIron;
		public UInt32 ReqOil;
		public UInt32 ReqLead;
		public UInt32 ReqTi;
		public UInt32 ReqTime;
    }

	/// <summary>
	/// Holds only strings and has no link to the numeric fields of ScienceUpReqInfo. The class
	/// itself does not pair a name here with a cost there.
	/// </summary>
	public class ScienceReqNameInfo
	{
		public string science;
		public string prestige;
		public string amethyst;
		public string iron;
		public string heavyOil;
		public string nickel;
		public string du;
	}

	/// <summary>
	/// All values are double. The default, min and max fields for pitch and distance are
	/// independent members. Nothing here keeps minPitchAngle &lt;= defPitchAngle &lt;=
	/// maxPitchAngle, the same order for distance, or areaLeft below areaRight.
	/// </summary>
	public class CameraControllerInfo
	{
	    public double areaLeft;
	    public double areaRight;
	    public double areaTop;
	    public double areaBottom;
		public double lookAtOffsetX;
		public double lookAtOffsetY;
		public double lookAtOffsetZ;
        public double defPitchAngle;
		public double minPitchAngle;
		public double maxPitchAngle;
        public double yawAngle;
		public double defDistance;
		public double minDistance;
		public double maxDistance;
		public double zoomSpeed;
		/// <summary>
		/// The per-platform speeds are two plain fields; the class does not choose between them.
		/// </summary>
		public double moveSpeedAndroid;
		public double moveSpeedIOS;
	}

    /// <summary>
    /// Inherits all seventeen camera fields and adds alignTime, so an instance fits anywhere a
    /// CameraControllerInfo is expected. Through a base-typed reference, alignTime is not reachable
    /// until the reference is cast back to this type.
    /// </summary>
    public class AutoCameraControllerInfo : CameraControllerInfo
    {
        public double alignTime;
    }
		
	/// <summary>
	/// Both durations default to 0.0. Dividing a double by zero does not throw; it yields Infinity
	/// or NaN. So a reader that divides elapsed time by an unset field gets such a value rather
	/// than an exception.
	/// </summary>
	public class PointsAnimationInfo
	{
		public double moveTime;
		public double rotationTime;
	}

    /// <summary>
    /// The class has no equality override, so two instances with the same TankType and Pos still
    /// compare unequal with == or Equals. Matching them means comparing the fields themselves.
    /// </summary>
    public class PartPosInfo
    {
		public UInt32 TankType;
		public UInt32 Pos;
		public UInt32 ReqRoleLvl;
		public string des;
		public string name;
    }

    /// <summary>
    /// Attr and ReformAdd are kept as raw strings; this class does no parsing of whatever they
    /// contain.
    /// </summary>
    public class PartInfo
    {
		public UInt32 ID;
		public string des;
		public UInt32 Type;
		public UInt32 TankType;
		public UInt32 Pos;
		public UInt32 Class;
		public string Attr;
		public string ReformAdd;
		public UInt32 ComposeReqCount;
    }

    /// <summary>
    /// The lowercase type field here and the TankType fields in other classes are all UInt32, so
    /// their values compare directly without conversion.
    /// </summary>
    public class PartTankNameInfo
    {
		public UInt32 type;
		public string name;
		public string icon;
    }

    /// <summary>
    /// color is held as text, not as a UnityEngine.Color, so the class performs no parsing or
    /// validation of it.
    /// </summary>
    public class PartClassInfo
    {
		public UInt32 category;
		public string partName;
		public string chipName;
		public string color;
    }

    /// <summary>
    /// PartBagCount and FragmentBagCount are signed Int32, while every other field is UInt32. In
    /// C#, adding an int to a uint promotes both to long, so PartBagCount + MaxPartClass has type
    /// long, not int or uint.
    /// </summary>
    public class PartFormulaInfo
    {
		public Int32 PartBagCount;
		public Int32 FragmentBagCount;
		public UInt32 HpMultipleParam;
		public UInt32 HpParam;
		public UInt32 AtkMultipleParam;
		public UInt32 AtkParam;
		public UInt32 BreakParam;
		public UInt32 ProtectParam;
		public UInt32 RefitProtectItem;
		public UInt32 RefitProtectItemCount;
		public UInt32 DecompositionGetItem;
		public UInt32 DecPartClass1GetCount;
		public UInt32 DecPartClass2GetCount;
		public UInt32 DecPartClass3GetCount;
		public UInt32 DecPieceClass2GetCount;
		public UInt32 DecPieceClass3GetCount;
		public UInt32 RefitStrengDown;
		public UInt32 OmnipotentItem;
		public UInt32 StrengSuccessItem;
		public UInt32 StrengSuccessAdd;
		/// <summary>
		/// These upper bounds are plain values; nothing in this class clamps other level fields to
		/// them.
		/// </summary>
		public UInt32 MaxStrengLvl;
		public UInt32 MaxReformLvl;
		public UInt32 reformBlueprintID;
		public UInt32 reformMineralID;
		public UInt32 reformDrillID;
        public UInt32 MopUpReqVIPLvl;
        public UInt32 MaxPartClass;
        public UInt32 highestPartQuality;
    }

    /// <summary>
    /// Costs, returns and probabilities sit in parallel numbered fields, Class1 to Class3, rather
    /// than arrays. A class number outside 1..3 has no field, and supporting another class means
    /// declaring new fields.
    /// </summary>
    public class PartStrengthInfo
    {
		public UInt32 PartLvl;
		public UInt32 ReqRoleLvl;
		public UInt32 Class1ReqCrys;
		public UInt32 Class1Return;
		public UInt32 Class2ReqCrys;
		public UInt32 Class2Return;
		public UInt32 Class3ReqCrys;
		public UInt32 Class3Return;
		public UInt32 Class1Probability;
		public UInt32 Class2Probability;
		public UInt32 Class3Probability;
    }

	/// <summary>
	/// RechargeUp is the only signed integer field here, so it alone can hold a negative value. The
	/// double fields are fractional values whose scale this class does not define.
	/// </summary>
	public class VIPInfo
	{
		public UInt32 Lvl;
		public string baseDesc;
		public string upDesc;
		public string newDesc;
		public UInt32 TotalRechargeCoin;
		public Int32 RechargeUp;
		public UInt32 WaitingQueueCount;
		public UInt32 BuildingSeatCount;
		public UInt32 TroopCount;
		public UInt32 RefLineCount;
		public double StrengPartPro;
		public double CpExpPro;
		public double TroopPro;
		public double TroopRefPro;
		public double ScieneUpPro;
		public double CommandUpPro;
		public double MarchPro;
		public double StoragePro;
		public double CpDiePro;
		/// <summary>
		/// The Legion and Exercise counts are UInt32 and default to 0 for a row that never sets
		/// them.
		/// </summary>
		public UInt32 LegionGoldDonation;
		public UInt32 LegionDonationCnt;
		public UInt32 LegionCopyCnt;
		public UInt32 LegionGlodCreateFree;
		public UInt32 ExerciseBuyCnt;
		public double BuildSpeedUp;
		public double WorldResCollectSpeedUp;
	}

    public class PartNameInfo
    {
		public UInt32 pos;
		public string name;
    }

    /// <summary>
    /// Unlike PartStrengthInfo, which stores per-class requirements as UInt32 numbers, this class
    /// keeps them as strings. A reader must convert them before doing any arithmetic.
    /// </summary>
    public class PartReformInfo
    {
		public UInt32 PartLvl;
		public UInt32 ReqRoleLvl;
		public string Class1ReqItems;
		public string Class1Return;
		public string Class2ReqItems;
		public string Class2Return;
		public string Class3ReqItems;
		public string Class3Return;
    }

	/// <summary>
	/// The six tank entries are separate string fields, Tank0 to Tank5, so the slot count is fixed
	/// by the declaration and an index outside 0..5 has no field.
	/// </summary>
	public class SupplyLineInfo
	{
		public UInt32 ID;
		public string name;
		public string icon;
		public string des;
		public UInt32 ReqRoleLvl;
		public string TroopName;
		public UInt32 TroopLvl;
		public UInt32 ReqEnergy;
		public string Tank0;
		public string Tank1;
		public string Tank2;
		public string Tank3;
		public string Tank4;
		public string Tank5;
		public UInt32 Exp;
		public UInt32 Prestige;
		public string DropGroup;
	}

    /// <summary>
    /// Both values are UInt32 with a default of 0, so an unassigned row reads as a zero count at
    /// zero cost.
    /// </summary>
    public class SupplyResetCostInfo
    {
		public UInt32 Count;
		public UInt32 Cost;
    }

    public class OtherGoodsInfo
	{
		public UInt32 id;
		public string name;
		public string iconGround;
		public string icon;
    }

	public class CellTerrainInfo
	{
		public UInt32 type;
		public string name;
		public string icon;
	}

    public class SpySpendInfo
    {
		public UInt32 level;
		public UInt32 spend;
    }

    /// <summary>
    /// Shares the icon and iconbg field names with ItemInfo, but the two types have no common base.
    /// Code written against one cannot read the other without being written for both.
    /// </summary>
    public class DepotMaterialInfo
	{
		public UInt32 ID;
		public string name;
		public string getWay;
		public string description;
		public string icon;
		public string iconbg;
	}

	/// <summary>
	/// The two sprite names are numbered separate fields, not a collection, so any third state
	/// would need a new member.
	/// </summary>
	public class PerformTaskInfo
	{
		public UInt32 type;
		public string name;
		public string stateSprite1;
		public string stateSprite2; 
		public string desc; 
	}

	public class BuildPosInfo
	{
		public UInt32 BuildingPos;
		public UInt32 Cost;
	}

	/// <summary>
	/// ItemID holds a number only and is not a reference to an ItemInfo. Price and Count are
	/// UInt32, so their product in an unchecked context wraps once it passes 4,294,967,295.
	/// </summary>
	public class MallGoodsInfo
	{
		public UInt32 Index;
		public UInt32 ItemID;
		public string Name;
		public UInt32 Type;
		public UInt32 Price;
		public UInt32 Count;
		public UInt32 Effect;
		public UInt32 BagOrder;
        public UInt32 SellLocation;
        public UInt32 Drop;
        public UInt32 Vip;
	}

	/// <summary>
	/// Every member is an independent string. The blank lines between groups only separate related
	/// names and have no effect on layout or behaviour.
	/// </summary>
	public class IconInfo
	{
		public string MailRead;
		public string MailUnread;
		public string WorldChat;
		public string ArmyGroupChat;
		public string PrivateChat;
		public string SysMsg;
		public string WorldBtn;
		public string ArmyGroupBtn;
		public string PrivateBtn;
		public string QGoto;
		public string QReturn;
		public string QGather;
		public string QDefend;
		public string InWorld;
		public string InBase;
		public string InResArea;
		public string TankGround;
		public string Open;
		public string Off;
		public string TaskListFinishState;
		public string TaskListUnfinishState;
		public string GetGoodsGround;
		public string ResLandLockGround;
		public string ResLandUnlockGround;
		public string SelectServerItem;
		public string UnSelectServerItem;
		/// <summary>
		/// Three numbered ranking fields rather than an array; choosing one by rank needs a mapping
		/// from 1..3, and no field exists for other ranks.
		/// </summary>
		public string IconRanking1;
		public string IconRanking2;
		public string IconRanking3;
        public string RankingIsOneself;
        public string RankingNotOneself;
        public string GuildDoyen;
        public string GuildViceDoyen;
        public string GuildMember;
        public string MailItemRead;
        public string MailItemUnread;
        public string MainLineFinished;
        public string MainLineUnfinished;
        public string SelectMinPoints;
        public string UnSelectMinPoints;
        public string UnSelectListItem;
        public string SelectListItem;
        public string UnSelectPagePoint;
        public string SelectPagePoint;
        public string AdvancedLotteryBox;
        public string GeneralLotteryBox;
        public string AdvancedLotteryGround;
        public string GeneralLotteryGround;
        public string NormalListItem;
        public string HighLightListItem;
        public string GoldNumChangeItem;
        public string FightingNumChangeItem; 
        public string BoyBigImgIcon;
        public string GirlBigImgIcon;

		/// <summary>
		/// These WorldTip fields have the same names as fields in SingleInfo but are separate
		/// members of this class, so the two sets never affect each other.
		/// </summary>
		public string WorldTipScout;
		public string WorldTipMove;
		public string WorldTipAttack;
		public string WorldTipLegionAttack;
		public string WorldTipReturnBase;
		public string WorldTipCheckInfo;
		public string WorldTipCollect;
		public string WorldTipBuff;
		public string WorldTipSupport; 

        public string GroundBox01;
        public string BoxCantAward;
        public string BoxCanAward;
        public string BoxAlreadyAward;

        public string BlueBlood;
        public string RedBlood;
        public string HeadBoy;
        public string HeadGirl;

        public string WithoutSubTabMainBox;
        public string HasSubTabMainBox;

	}

	/// <summary>
	/// Resource rewards are UInt64, while RewardExp and RewardPrestige are UInt32. Moving a UInt64
	/// value into a UInt32 needs an explicit cast, which in an unchecked context keeps only the low
	/// 32 bits: 4,294,967,296 becomes 0.
	/// </summary>
	public class TaskInfo
	{
		public UInt32 ID;
		public string name;
		public UInt32 RewardExp;
		public UInt32 RewardPrestige;
		public string RewardItem;
		public string RewardTank;
		public UInt64 RewardIron;
		public UInt64 RewardLead;
		public UInt64 RewardOil;
		public UInt64 RewardTi;
		public UInt64 RewardCry;
		public UInt32 type;
        public UInt32 subType;
        public UInt32 top;
        public UInt32 submitRemove;
		public string icon;
		public string desc;
		public string progressDesc;
		public string finishDesc;
		public string goToTips;
		public string goToFunction;
	}

	/// <summary>
	/// Num is UInt32 and Name and Icon are strings, so a default instance reads as a null name, a
	/// null icon and a count of 0.
	/// </summary>
	public class TaskRewardInfo
	{
		public string Name;
		public UInt32 Num;
		public string Icon;
	}

    /// <summary>
    /// Unlike most classes here, it uses int, bool and uint. Port and Id are signed int with no
    /// range check, so any value from -2,147,483,648 to 2,147,483,647 can be stored. IsOpen and
    /// Recommend read false until set.
    /// </summary>
    public class ServerListInfo
    {
        public int Id;
        public string Name;
        public string Ip;
        public int Port;
        public string Version;
        public bool IsOpen;
        public bool Recommend;
        public uint State;
    }


	/// <summary>
	/// Its AttackBoss fields share names with five fields in SingleInfo, but AttackBossSelf exists
	/// only here. Fields in the two classes are independent even where the names match.
	/// </summary>
	public class ColorInfo
	{
		public string SysMsg;
		public string ArmyGroupMsg;
		public string PrivateMsg;
		public string First;
		public string Second;
		public string Third; 
        public string VIPTipsDesc;
        public string VIPNewDesc;

        public string AttackerName;
        public string DefenserName;

        public string AttackBossCommon;
        public string AttackBossHighHurt;
        public string AttackBossDestroyBattery;
        public string AttackBossDestroy;
        public string AttackBossGetItem;
        public string AttackBossSelf;
	}

	/// <summary>
	/// A single-string wrapper; an instance whose str was never set holds null.
	/// </summary>
	public class MaskStrInfo
	{
		public string str;
	}

	public class PowerLeadInfo
	{
		public UInt32 id;
		public string icon;
		public string name;
		public string tips;
		public string notFullDesc;
		public string fullDesc;
	}

	/// <summary>
	/// Has the same Count and Cost shape as SupplyResetCostInfo, plus Energy. The two are unrelated
	/// types, so one cannot be passed where the other is expected.
	/// </summary>
	public class EnergyBuyInfo
	{
		public UInt32 Count;
		public UInt32 Cost;
		public UInt32 Energy;
	}

	/// <summary>
	/// Each of the six name classes wraps one string and nothing else. They are distinct types with
	/// identical shapes, so a ChineseSurnameInfo cannot be assigned to a ForeignSurnameInfo
	/// variable even though both carry only Surname.
	/// </summary>
	public class ChineseSurnameInfo
	{
		public string Surname;
	}

	public class ChineseGirlNameInfo
	{
		public string Name;
	}

	public class ChineseBoyNameInfo
	{
		public string Name;
	}

	public class ForeignSurnameInfo
	{
		public string Surname;
	}

	public class ForeignGirlNameInfo
	{
		public string Name;
	}

	public class ForeignBoyNameInfo
	{
		public string Name;
	}

	/// <summary>
	/// Another single-string wrapper, with the same null default as the name classes.
	/// </summary>
	public class SymbolInfo
	{
		public string symbol;
	}

    /// <summary>
    /// Days is a signed int, while the reward and VIP fields are UInt32. For an unset row
    /// VipMultiply is 0, so multiplying a reward by it yields 0: for example 50 * 0 = 0.
    /// </summary>
    public class SignInInfo
    {
        public int Days;
        public UInt32 RewardPrestige;
        public UInt32 RewardGold;
        public string RewardItem;
        public string RewardTank;
        public UInt32 VipLimit;
        public UInt32 VipMultiply;
    }
}
