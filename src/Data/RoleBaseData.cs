/*
 * Holds the role's profile: identity, level, energy, currencies, guild, rank and map coordinates,
 * mostly as plain properties. Some values are derived on read from ConfigManager tables: the
 * energy cap (cached after the first non-zero read), the waiting queue count from the VIP level,
 * and lead counts from level, rank and commander level. NewbieGuideStep packs two guide progress
 * counters into one uint, one in the low 16 bits and one in the high 16 bits. A per-second timer
 * counts down the energy refill time and refreshes the role info UI. ClearData resets only the
 * guide step fields.
 */
using System;
using System.Collections.Generic;
using UILogic;
using Config;
using Common;

namespace Data
{
    public class RoleBaseData : Singleton<RoleBaseData>
    {
        /// <summary>
        /// Uses integer division on the cap. With a cap of 100 the threshold is 33, so 33 energy
        /// warns and 34 does not.
        /// </summary>
        private bool mEnergyReachWarning
        {
            get
            {
                if (mEnergy <= EnergyTopLimit / 3)
                    return true;
                else
                    return false;
            }
        }

        private uint mEnergyTopLimit;
        /// <summary>
        /// Reads the cap from BaseFormulaConfig while the cached value is 0 and keeps it
        /// afterwards. If the config yields 0, the lookup repeats on every read. ClearData does not
        /// reset the cache.
        /// </summary>
        public uint EnergyTopLimit
        {
            get
            {
                if (mEnergyTopLimit <= 0)
                    mEnergyTopLimit = ConfigManager.Instance.BaseFormulaConfig.GetInfo().EnergyUp;
                return mEnergyTopLimit;
            }
        }

        public string RoleName
        {
            get { return mRoleName; }
            set { mRoleName = value; }
        }
        private string mRoleName;

        public ulong ID
        {
            get { return mID; }
            set { mID = value; }
        }
        private ulong mID;

        public uint Head
        {
            get { return mHead; }
            set { mHead = value; }
        }
        private uint mHead;

        public uint Level
        {
            get { return mLevel; }
            set { mLevel = value; }
        }
        private uint mLevel;

        public uint Exp
        {
            get { return m_exp; }
            set { m_exp = value; }
        }
        private uint m_exp;

        public uint Energy
        {
            get { return mEnergy; }
            set { mEnergy = value; }
        }
        private uint mEnergy;

        public long EnergyRTime
        {
            get { return mEnergyRTime; }
            set { mEnergyRTime = value; }
        }
        private long mEnergyRTime;

        public uint EnergyBuyCount
        {
            get { return mEnergyBuyCount; }
            set { mEnergyBuyCount = value; }
        }
        private uint mEnergyBuyCount;

        public uint Honour
        {
            get { return mHonour; }
            set { mHonour = value; }
        }
        private uint mHonour;

        public ulong ArmyID
        {
            get { return mArmyID; }
            set { mArmyID = value; }
        }
        private ulong mArmyID;

        public string ArmyName
        {
            get { return mArmyName; }
            set { mArmyName = value; }
        }
        private string mArmyName;

        public uint ArmyLvl
        {
            get { return mArmyLvl; }
            set { mArmyLvl = value; }
        }
        private uint mArmyLvl;

        public uint MilitaryRank
        {
            get { return mMilitaryRank; }
            set { mMilitaryRank = value; }
        }
        private uint mMilitaryRank;

        public ulong DailyExploit
        {
            get { return mDailyExploit; }
            set { mDailyExploit = value; }
        }
        private ulong mDailyExploit;

        public uint CommanderLvl
        {
            get { return mCommanderLvl; }
            set { mCommanderLvl = value; }
        }
        private uint mCommanderLvl;

        public uint PrestigeLvl
        {
            get { return mPrestigeLvl; }
            set { mPrestigeLvl = value; }
        }
        private uint mPrestigeLvl;

        public ulong PrestigeExp
        {
            get { return mPrestigeExp; }
            set { mPrestigeExp = value; }
        }
        private ulong mPrestigeExp;

        public ulong FightingCapacity
        {
            get { return mFightingCapacity; }
            set { mFightingCapacity = value; }
        }
        private ulong mFightingCapacity;

        public uint VIP
        {
            get { return mVIP; }
            set { mVIP = value; }
        }
        private uint mVIP;

        public ulong Gold
        {
            get { return mGold; }
            set { mGold = value; }
        }
        private ulong mGold;

        public uint BuildSeatCount
        {
            get { return mBuildSeatCount; }
            set { mBuildSeatCount = value; }
        }
        private uint mBuildSeatCount;

        /// <summary>
        /// Not stored. It is looked up from VIPConfig by the current VIP level on each read, so it
        /// follows changes to VIP at once.
        /// </summary>
        public uint WaitQueueCount
        {
             get { return ConfigManager.Instance.VIPConfig.GetInfo(mVIP).WaitingQueueCount; }
        }

        public uint BattleQueueCount
        {
            get { return mBattleQueueCount; }
            set { mBattleQueueCount = value; }
        }
        private uint mBattleQueueCount;

        public ulong SumMilitary
        {
            get { return mSumMilitary; }
            set { mSumMilitary = value; }
        }
        private ulong mSumMilitary;

        public bool CanDecorate
        {
            get { return mCanDecorate; }
            set { mCanDecorate = value; }
        }
        private bool mCanDecorate;

        public float BuildSpeed
        {
            get { return mBuildSpeed; }
            set { mBuildSpeed = value; }
        }
        private float mBuildSpeed;

        public uint VipExp
        {
            get { return mVIPExp; }
            set { mVIPExp = value; }
        }
        private uint mVIPExp;

        public uint FirstRechargeGold
        {
            get { return mFirstRechargeGold; }
            set { mFirstRechargeGold = value; }
        }
        private uint mFirstRechargeGold;

        /// <summary>
        /// Sums three config lookups made on each read. For example, BaseLeadCount 100,
        /// RankLeadCount 50 and CmdLeadCount 20 give 170.
        /// </summary>
        public int SumLeadCount
        {
            get { return BaseLeadCount + RankLeadCount + CmdLeadCount; 
                  }
        }

        /// <summary>
        /// An ArmyID of 0 is treated as having no guild.
        /// </summary>
        public bool AlreadyJoinGuild
        {
            get { return (mArmyID == 0 ? false : true); }
        }

        public int BaseLeadCount
        {
            get { return ConfigManager.Instance.RoleLevelConfig.GetInfo((int)mLevel).SoldierNum; }
        }

        public int RankLeadCount
        {
            get { return (int)ConfigManager.Instance.RankConfig.GetInfo(mMilitaryRank).TroopsCount; }
        }

        public int CmdLeadCount
        {
            get { return ConfigManager.Instance.CmdLvlConfig.GetInfo(mCommanderLvl).SoldierNum; }
        }

        public uint BaseCoordX
        {
            get { return m_baseCoordX; }
            set { m_baseCoordX = value; }
        }
        public uint BaseCoordY
        {
            get { return m_m_baseCoordY; }
            set { m_m_baseCoordY = value; }
        }        
 
        public uint CurrentCoordX
        {
            get { return m_currentCoordX; }
            set { m_currentCoordX = value; }
        }
        public uint CurrentCoordY
        {
            get { return m_currentCoordY; }
            set { m_currentCoordY = value; }
        }
        private uint m_baseCoordX;
        private uint m_m_baseCoordY;
        private uint m_currentCoordX;
        private uint m_currentCoordY;

        public float TroopSpeedAdd { get; set; }

        /// <summary>
        /// These expose the two halves kept by the NewbieGuideStep setter: the normal guide step in
        /// the low 16 bits and the role-level guide step in the high 16 bits.
        /// </summary>
        public uint NormalStepLow16Bit { get { return mNormalStepLow16Bit; } }
        public uint RoleLvlStepHigh16Bit { get { return mRoleLvlStepHigh16Bit; } }
        private uint mNormalStepLow16Bit;
        private uint mRoleLvlStepHigh16Bit;
        private uint mNewbieGuideStep;
        public uint NewbieGuideStep
        {
            get { return mNewbieGuideStep; }
            // The finish step is checked first, so it sets all three fields to the same value and
            // is never split into halves.
            set
            {
                BaseFormulaInfo baseInfo = ConfigManager.Instance.BaseFormulaConfig.GetInfo();
                if (value == baseInfo.NewbieFinishStep)
                {
                    mNormalStepLow16Bit = value;
                    mRoleLvlStepHigh16Bit = value;
                    mNewbieGuideStep = value;
                    return;
                }

                // A value below 65535 is a single step. If it is a key in RoleLvlGuideStepConfig
                // it replaces the high half; otherwise it replaces the low half, and the packed
                // value is rebuilt. For example, with a low half of 5 and an incoming 12 that is a
                // role-level step, the result is 5 | (12 << 16) = 786437.
                if (value < UInt16.MaxValue)
                {
                    Dictionary<uint, RoleLvlGuideStepInfo> lvlDict = ConfigManager.Instance.RoleLvlGuideStepConfig.GetInfoDict();
                    if (lvlDict.ContainsKey(value))
                    {
                        mRoleLvlStepHigh16Bit = value;
                        mNewbieGuideStep = mNormalStepLow16Bit | (mRoleLvlStepHigh16Bit << 16);
                    }
                    else
                    {
                        mNormalStepLow16Bit = value;
                        mNewbieGuideStep = value | (mRoleLvlStepHigh16Bit << 16);
                    }
                }
                else
                {
                    // A value of 65535 or more is taken as already packed and split. For example,
                    // 786437 gives a low half of 5 and a high half of 12.
                    mNormalStepLow16Bit = (value & 0xffff);
                    mRoleLvlStepHigh16Bit = (value & 0xffff0000) >> 16;
                    mNewbieGuideStep = value;
                }
            }
        }
        /// <summary>
        /// Only the low half is tested: it must equal the finish step or be a key in
        /// NormalGuideStepConfig.
        /// </summary>
        public bool NewbieGuideFinish()
        {
            BaseFormulaInfo baseInfo = ConfigManager.Instance.BaseFormulaConfig.GetInfo();
            Dictionary<uint, NormalGuideStepInfo> normalDict = ConfigManager.Instance.NormalGuideStepConfig.GetInfoDict();
            return (mNormalStepLow16Bit == baseInfo.NewbieFinishStep || normalDict.ContainsKey(mNormalStepLow16Bit));
        }
        
        /// <summary>
        /// While refill time remains, shows "energy/cap(time)", prefixed with "[ff0000]" when
        /// energy is at or below a third of the cap. Otherwise it shows just "energy/cap", for
        /// example "20/100".
        /// </summary>
        public string GetEnergyStr()
        {
            if(mEnergyRTime > 0)
            {
                string str = string.Empty;
                if(mEnergyReachWarning)
                {
                    str = "[ff0000]";
                }
                return string.Format("{0}{1}/{2}({3})", str, mEnergy, EnergyTopLimit, UILogic.Global.ToFormatTime(mEnergyRTime));
            }
            return string.Format("{0}/{1}", mEnergy, EnergyTopLimit);
        }

        /// <summary>
        /// Registers Countdown with TimerManager. StopCountdown kills the timer by passing the same
        /// method reference.
        /// </summary>
        public void BeginCountdown()
        {
            Singleton<TimerManager>.Instance.CreateTimer(Countdown, 0.0f, 1.0f);
        }

        public void StopCountdown()
        {
            Singleton<TimerManager>.Instance.KillTimer(Countdown);
        }

        /// <summary>
        /// Ticks only while energy is below the cap and refill time remains. The time is clamped at
        /// 0, so 3 seconds left with a delta of 5 gives 0. Energy itself is not changed here.
        /// </summary>
        private void Countdown(int deltaSeconds)
        {
            if(mEnergy < EnergyTopLimit && mEnergyRTime > 0)
            {
                mEnergyRTime -= deltaSeconds;
                if (mEnergyRTime < 0)
                    mEnergyRTime = 0;

                Singleton<UIManager>.Instance.RoleInfoUI.RefreshEnergy();
            }
        }

        /// <summary>
        /// Resets the three guide step fields only. Energy, level, coordinates and the cached
        /// energy cap keep their values until they are overwritten.
        /// </summary>
        public void ClearData()
        {
            mNormalStepLow16Bit = 0;
            mRoleLvlStepHigh16Bit = 0;
            mNewbieGuideStep = 0;
        }
    }
}
