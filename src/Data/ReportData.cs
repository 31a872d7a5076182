/*
 * Holds report records as plain mutable objects that only store values. PBReport is the root: it
 * pairs a PBReportBase header with one part per report kind (battle, spy, return, other).
 * BattleReportMail in turn nests battle facts, spoils, a side-by-side comparison, resources, troop
 * losses and a BattleReport. Every nested part and list is created with its parent, so a new
 * PBReport can be walked to any depth before anything is assigned. Lists are exposed through
 * getters or Get methods and are filled in place, numbers start at zero and strings start at null.
 */
using System;
using System.Collections.Generic;
using packet;

namespace Data
{
	/// <summary>
	/// Report Base
	/// </summary>
	public class PBReportBase
	{
		#region field
		/// <summary>
		/// Index, Time and Readed match the fields of PBMailBase, but this header carries a
		/// ReportType and a From string instead of a role id, title and content.
		/// </summary>
		private UInt32 mIndex;
		/// <summary>
		/// Starts at the zero value of PBReportType; this header neither picks nor checks which
		/// part of the owning PBReport is populated.
		/// </summary>
		private PBReportType mReportType;
		private string mFrom;
		private string mTime;
		private Boolean mReaded;
		#endregion field
		#region property
		public UInt32 Index {
			set { mIndex = value; }
			get { return this.mIndex; }
		}

		public PBReportType ReportType {
			set { mReportType = value; }
			get { return this.mReportType; }
		}

		public string From {
			set { mFrom = value; }
			get { return this.mFrom; }
		}

		public string Time {
			set { mTime = value; }
			get { return this.mTime; }
		}

		public Boolean Readed {
			set { mReaded = value; }
			get { return this.mReaded; }
		}
		#endregion property
	}//PBReportBase


	/// <summary>
	/// Flat header for one battle: the position fought over, the names and armies of the two sides,
	/// territory values, the outcome, and the Honor and Exploit values.
	/// </summary>
	public class BattleBaseInfo
	{
		#region field
		private EBattleType mBType;
		private UInt32 mBattleX;
		private UInt32 mBattleY;
		private UInt32 mBattleCellResType;
		private UInt32 mResID;
		private string mAttackerName;
		private string mAttackerArmy;
		private UInt32 mAttackerX;
		private UInt32 mAttackerY;
		private string mDefenserName;
		private string mDefenserArmy;
		private UInt32 mDefenserLvl;
		private UInt32 mAttackFromTerr;
		private UInt32 mDefenserTerr;
		private Boolean mBattleResult;
		/// <summary>
		/// Honor and Exploit are signed Int32, while the other numbers in this class are unsigned,
		/// so these two are the only ones that can hold negative values.
		/// </summary>
		private Int32 mHonor;
		private Int32 mExploit;
		#endregion field
		#region property
		public EBattleType BType {
			set { mBType = value; }
			get { return this.mBType; }
		}

		public UInt32 BattleX {
			set { mBattleX = value; }
			get { return this.mBattleX; }
		}

		public UInt32 BattleY {
			set { mBattleY = value; }
			get { return this.mBattleY; }
		}

		public UInt32 BattleCellResType {
			set { mBattleCellResType = value; }
			get { return this.mBattleCellResType; }
		}

		public UInt32 ResID {
			set { mResID = value; }
			get { return this.mResID; }
		}

		public string AttackerName {
			set { mAttackerName = value; }
			get { return this.mAttackerName; }
		}

		public string AttackerArmy {
			set { mAttackerArmy = value; }
			get { return this.mAttackerArmy; }
		}

		public UInt32 AttackerX {
			set { mAttackerX = value; }
			get { return this.mAttackerX; }
		}

		public UInt32 AttackerY {
			set { mAttackerY = value; }
			get { return this.mAttackerY; }
		}

		public string DefenserName {
			set { mDefenserName = value; }
			get { return this.mDefenserName; }
		}

		public string DefenserArmy {
			set { mDefenserArmy = value; }
			get { return this.mDefenserArmy; }
		}

		public UInt32 DefenserLvl {
			set { mDefenserLvl = value; }
			get { return this.mDefenserLvl; }
		}

		public UInt32 AttackFromTerr {
			set { mAttackFromTerr = value; }
			get { return this.mAttackFromTerr; }
		}

		public UInt32 DefenserTerr {
			set { mDefenserTerr = value; }
			get { return this.mDefenserTerr; }
		}

		public Boolean BattleResult {
			set { mBattleResult = value; }
			get { return this.mBattleResult; }
		}

		public Int32 Honor {
			set { mHonor = value; }
			get { return this.mHonor; }
		}

		public Int32 Exploit {
			set { mExploit = value; }
			get { return this.mExploit; }
		}
		#endregion property
	}//BattleBaseInfo


	/// <summary>
	/// Prestige and Exp are unsigned and start at zero, and the goods list is reachable only
	/// through GetItemsList.
	/// </summary>
	public class SpoilsInfo
	{
		#region field
		private UInt32 mPrestige;
		private UInt32 mExp;
		private List<BaseGoods> mItemsList = new List<BaseGoods>();
		#endregion field
		#region property
		public UInt32 Prestige
		{
			set { mPrestige = value; }
			get { return this.mPrestige; }
		}

		public UInt32 Exp
		{
			set { mExp = value; }
			get { return this.mExp; }
		}

		/// <summary>
		/// Returns the live list rather than a copy, so items the caller adds show up in this
		/// SpoilsInfo.
		/// </summary>
		public List<BaseGoods> GetItemsList()
		{
			return mItemsList;
		}
		#endregion property
	}//SpoilsInfo


	/// <summary>
	/// Plain per-side tally that PartCompInfo holds twice, once for each side; no total or
	/// comparison is computed here.
	/// </summary>
	public class BattlePartInfo
	{
		#region field
		private UInt32 m_class1Count;
		private UInt32 m_class2Count;
		private UInt32 m_class3Count;
		private UInt32 m_strength;
		#endregion field
		/// <summary>
		/// Class 1 Count Property (整数型).
		/// </summary>
		public UInt32 Class1Count
		{
			get { return m_class1Count;  }
			set { m_class1Count = value; }
		}

		/// <summary>
		/// Class 2 Count Property (整数型).
		/// </summary>
		public UInt32 Class2Count
		{
			get { return m_class2Count;  }
			set { m_class2Count = value; }
		}

		/// <summary>
		/// Class 3 Count Property (整数型).
		/// </summary>
		public UInt32 Class3Count
		{
			get { return m_class3Count;  }
			set { m_class3Count = value; }
		}

		/// <summary>
		/// Strength Property (整数型).
		/// </summary>
		public UInt32 Strength
		{
			get { return m_strength;  }
			set { m_strength = value; }
		}
	}//BattlePartInfo


	/// <summary>
	/// Both sides start as separate BattlePartInfo instances with all counts at zero, and assigning
	/// through the setters stores the caller's object by reference.
	/// </summary>
	public class PartCompInfo
	{
		#region field
		private BattlePartInfo m_attacker = new BattlePartInfo();
		private BattlePartInfo m_defender = new BattlePartInfo();
		#endregion field
		/// <summary>
		/// Attacker Property (BattlePartInfo类型).
		/// </summary>
		public BattlePartInfo Attacker
		{
			get { return m_attacker;  }
			set { m_attacker = value; }
		}

		/// <summary>
		/// Defender Property (BattlePartInfo类型).
		/// </summary>
		public BattlePartInfo Defender
		{
			get { return m_defender;  }
			set { m_defender = value; }
		}
	}//PartCompInfo


	public class BattleResInfo
	{
		#region field
		/// <summary>
		/// Resource amounts are signed Int64, so values below zero can be stored, and nothing in
		/// this class bounds them.
		/// </summary>
		private Int64 m_iron;
		private Int64 m_nickel;
		private Int64 m_heavyOil;
		private Int64 m_du;
		private Int64 m_amethyst;
		#endregion field
		/// <summary>
		/// Iron Property (长整型).
		/// </summary>
		public Int64 Iron
		{
			get { return m_iron;  }
			set { m_iron = value; }
		}

		/// <summary>
		/// Nickel Property (长整型).
		/// </summary>
		public Int64 Nickel
		{
			get { return m_nickel;  }
			set { m_nickel = value; }
		}

		/// <summary>
		/// HeavyOil Property (长整型).
		/// </summary>
		public Int64 HeavyOil
		{
			get { return m_heavyOil;  }
			set { m_heavyOil = value; }
		}

		/// <summary>
		/// DU Property (长整型).
		/// </summary>
		public Int64 DU
		{
			get { return m_du;  }
			set { m_du = value; }
		}

		/// <summary>
		/// Amethyst Property (长整型).
		/// </summary>
		public Int64 Amethyst
		{
			get { return m_amethyst;  }
			set { m_amethyst = value; }
		}
	}//BattleResInfo


	/// <summary>
	/// One troop entry made of a position slot, an ID and a count; the same type is used both for
	/// the loss lists and for the defence troops in SpyReport.
	/// </summary>
	public class PBTroopInfo
	{
		#region field
		private UInt32 mPos;
		private UInt32 mID;
		private UInt32 mCount;
		#endregion field
		#region property
		public UInt32 Pos
		{
			set { mPos = value; }
			get { return this.mPos; }
		}

		public UInt32 ID
		{
			set { mID = value; }
			get { return this.mID; }
		}

		public UInt32 Count
		{
			set { mCount = value; }
			get { return this.mCount; }
		}
		#endregion property
	}//PBTroopInfo


	/// <summary>
	/// Keeps its own AttackerName and DefenserName, separate from the fields in BattleBaseInfo, and
	/// nothing here copies one into the other.
	/// </summary>
	public class TroopsLossInfo
	{
		#region field
		private List<PBTroopInfo> mAtkLossList = new List<PBTroopInfo>();
		private List<PBTroopInfo> mDefLossList = new List<PBTroopInfo>();
		#endregion field
		#region property
		public string AttackerName { get; set; }
		public string DefenserName { get; set; }

		/// <summary>
		/// Both Get methods hand back the live lists created with the object, so losses are
		/// recorded by appending to the returned list.
		/// </summary>
		public List<PBTroopInfo> GetAtkLossList()
		{
			return mAtkLossList;
		}
		public List<PBTroopInfo> GetDefLossList()
		{
			return mDefLossList;
		}
		#endregion property
	}//TroopsLossInfo


	/// <summary>
	/// Holds a scene ID, one BattleCampData per side and a list of RoundData entries that callers
	/// fill through GetRoundDataList.
	/// </summary>
	public class BattleReport
	{
		#region field
		private UInt32 m_sceneID;
		private BattleCampData m_attackerData = new BattleCampData();
		private BattleCampData m_defenserData = new BattleCampData();
		private List<RoundData> m_roundDataList = new List<RoundData>();
		#endregion field
		/// <summary>
		/// SceneID Property (整数型).
		/// </summary>
		public UInt32 SceneID
		{
			get { return m_sceneID;  }
			set { m_sceneID = value; }
		}

		/// <summary>
		/// AttackerData Property (BattleCampData类型).
		/// </summary>
		public BattleCampData AttackerData
		{
			get { return m_attackerData;  }
			set { m_attackerData = value; }
		}

		/// <summary>
		/// DefenserData Property (BattleCampData类型).
		/// </summary>
		public BattleCampData DefenserData
		{
			get { return m_defenserData;  }
			set { m_defenserData = value; }
		}

		/// <summary>
		/// Returns the stored list itself, and rounds stay in the order in which they were
		/// appended.
		/// </summary>
		public List<RoundData> GetRoundDataList()
		{
			return m_roundDataList;
		}
	}//BattleReport


	/// <summary>
	/// Groups the six parts of a battle entry, each created with the object, so that, for example,
	/// Spoil.GetItemsList() can be appended to right after construction.
	/// </summary>
	public class BattleReportMail
	{
		#region field
		private BattleBaseInfo mBaseInfo = new BattleBaseInfo();
		private SpoilsInfo mSpoil = new SpoilsInfo();
		private PartCompInfo mPart = new PartCompInfo();
		private BattleResInfo mRes = new BattleResInfo();
		private TroopsLossInfo mLoss = new TroopsLossInfo();
		/// <summary>
		/// Report is also built eagerly, which allocates its two BattleCampData objects and its
		/// round list for every BattleReportMail.
		/// </summary>
		private BattleReport mReport = new BattleReport();
		#endregion field
		#region property
		public BattleBaseInfo BaseInfo {
			set { mBaseInfo = value; }
			get { return this.mBaseInfo; }
		}

		public SpoilsInfo Spoil {
			set { mSpoil = value; }
			get { return this.mSpoil; }
		}

		public PartCompInfo Part
		{
			set { mPart = value; }
			get { return this.mPart; }
		}

		public BattleResInfo Res
		{
			set { mRes = value; }
			get { return this.mRes; }
		}

		public TroopsLossInfo Loss
		{
			set { mLoss = value; }
			get { return this.mLoss; }
		}

		public BattleReport Report
		{
			set { mReport = value; }
			get { return this.mReport; }
		}
		#endregion property
	}//BattleReportMail


	/// <summary>
	/// Target description held by SpyReport: a name, an army ID and army name, X and Y coordinates,
	/// a Terrain value and a Defender string.
	/// </summary>
	public class TargerInfo
	{
		#region field
		private string mTargetName;
		private UInt64 mTargetArmyID;
		private string mTargetArmy;
		private UInt32 mX;
		private UInt32 mY;
		private UInt32 mTerrain;
		private string mDefender;
		#endregion field
		#region property
		public string TargetName
		{
			set { mTargetName = value; }
			get { return this.mTargetName; }
		}

		public UInt64 TargetArmyID
		{
			set { mTargetArmyID = value; }
			get { return this.mTargetArmyID; }
		}

		public string TargetArmy
		{
			set { mTargetArmy = value; }
			get { return this.mTargetArmy; }
		}

		public UInt32 X
		{
			set { mX = value; }
			get { return this.mX; }
		}

		public UInt32 Y
		{
			set { mY = value; }
			get { return this.mY; }
		}

		public UInt32 Terrain
		{
			set { mTerrain = value; }
			get { return this.mTerrain; }
		}

		public string Defender
		{
			set { mDefender = value; }
			get { return this.mDefender; }
		}
		#endregion property
	}//TargerInfo


	/// <summary>
	/// Pairs a UInt64 ResID with a ResourceData created alongside it; this ResID is wider than the
	/// UInt32 ResID in BattleBaseInfo.
	/// </summary>
	public class Resource
	{
		#region field
		private UInt64 mResID;
		private ResourceData mRes = new ResourceData();
		#endregion field
		#region property
		public UInt64 ResID
		{
			set { mResID = value; }
			get { return this.mResID; }
		}

		public ResourceData Res
		{
			set { mRes = value; }
			get { return this.mRes; }
		}
		#endregion property
	}//Resource


	/// <summary>
	/// Bundles a TargerInfo, a Resource and a defence troop list, all created with the report so
	/// that a spy entry can be filled field by field.
	/// </summary>
	public class SpyReport
	{
		#region field
		private TargerInfo mInfo = new TargerInfo();
		private Resource mRes = new Resource();
		private List<PBTroopInfo> mDefenseTroopInfoList = new List<PBTroopInfo>();
		#endregion field
		#region property
		public TargerInfo Info
		{
			set { mInfo = value; }
			get { return this.mInfo; }
		}

		public Resource Res
		{
			set { mRes = value; }
			get { return this.mRes; }
		}

		/// <summary>
		/// Returns the live list of PBTroopInfo entries, and callers add defence troops to it
		/// directly.
		/// </summary>
		public List<PBTroopInfo> GetDefenseTroopInfoList()
		{
			return mDefenseTroopInfoList;
		}
		#endregion property
	}//SpyReport


	/// <summary>
	/// ReturnReport and OtherReport each carry a single Info string, which is null until it is set.
	/// </summary>
	public class ReturnReport
	{
		#region property
		public string Info { get; set; }
		#endregion property
	}//ReturnReport


	public class OtherReport
	{
		#region property
		public string Info { get; set; }
		#endregion property
	}//OtherReport


	/// <summary>
	/// Root of a report: every part for each report kind is allocated up front, so reading Battle,
	/// Spy, Return or Other yields null only after a setter has stored null.
	/// </summary>
	public class PBReport
	{
		#region field
		/// <summary>
		/// HaveBReport is an independent flag, and Battle is allocated whether or not it is set, so
		/// a null check on Battle cannot tell whether battle data is present.
		/// </summary>
		private bool mHaveBReport;
		private PBReportBase mBase = new PBReportBase();
		private BattleReportMail mBattle = new BattleReportMail();
		private SpyReport mSpy = new SpyReport();
		private ReturnReport mReturn = new ReturnReport();
		private OtherReport mOther = new OtherReport();
		#endregion field
		#region property
		public PBReportBase Base
		{
			set { mBase = value; }
			get { return this.mBase; }
		}

		public BattleReportMail Battle
		{
			set { mBattle = value; }
			get { return this.mBattle; }
		}

		public SpyReport Spy
		{
			set { mSpy = value; }
			get { return this.mSpy; }
		}

		public ReturnReport Return
		{
			set { mReturn = value; }
			get { return this.mReturn; }
		}

		public OtherReport Other
		{
			set { mOther = value; }
			get { return this.mOther; }
		}

		public bool HaveBReport
		{
			set { mHaveBReport = value; }
			get { return this.mHaveBReport; }
		}
		#endregion property
	}//PBReport
}
