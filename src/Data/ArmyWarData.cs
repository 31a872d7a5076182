/*
 * Singleton store for the army war event on the client. It holds the current state and countdown,
 * role buffs, log entries, battle reports keyed by index and point defence entries. The
 * collections are returned by reference, so callers fill and read them directly. SetStateAndTime
 * records the state and pushes it to the main UI icon. BeginCountdown registers a timer whose
 * callback lowers the remaining seconds and refreshes whichever of the main or army war windows is
 * shown, and StopCountdown removes it.
 */
using System;
using System.Collections.Generic;

using Common;
using Logic;
using UILogic;
using packet;

namespace Data
{
	#region Log
	public class ArmyWarLogData
	{
		public uint PointID;
		public ulong LogIndex;
		public string OpperName;
		public string OpeeLegionName;
		public string Time;
		public bool IsWin;
		public bool IsOccupation;
		public bool IsFight;
		public ArmyBattleType BattleType;
	}
	#endregion
	
	#region Buff
	public class RoleArmyWarBuffData
	{
		public RoleArmyWarBuffData()
		{

		}
		
		public uint Index
		{
			get;
			set;
		}
		
		public uint Lvl
		{
			get;
			set;
		}
	}
	#endregion
	
	#region ResultMsg
	public class ArmyWarResultData
	{
		/// <summary>
		/// Exposed only through the getter, so callers add point IDs to this same list.
		/// </summary>
		private List<uint> 	mPointIDList = new List<uint>();
		
		public ArmyWarResultData()
		{
		}
		
		public ulong ArmyID
		{
			get;
			set;
		}
		
		public string ArmyName
		{
			get;
			set;
		}
		
		public bool PointIsConnectLine
		{
			get;
			set;
		}

		public List<uint> PointIDList
		{
			get
			{
				return mPointIDList;
			}
		}
	}
	#endregion

    #region Defence
    public class PointDefenceData
    {
        /// <summary>
        /// Returned by the getter without a setter; callers add troops to this instance.
        /// </summary>
        private List<TroopData> mTroopList = new List<TroopData>();

        public PointDefenceData()
        {
        }

        public string RoleName
        {
            get;
            set;
        }

        public string LogionName
        {
            get;
            set;
        }

        public ulong TroopsPower
        {
            get;
            set;
        }

        public List<TroopData> TroopList
        {
            get
            {
                return mTroopList;
            }
        }
    }
    #endregion

	public class ArmyWarData : Singleton<ArmyWarData>
	{
		private EArmyWarState					mState = EArmyWarState.Close;
		/// <summary>
		/// Remaining seconds, lowered by Countdown and clamped at zero.
		/// </summary>
		private long							mCountdownTime;
		
		private List<RoleArmyWarBuffData>		mBuffDataList = new List<RoleArmyWarBuffData>();
		private List<ArmyWarLogData>			mLogInfoList = new List<ArmyWarLogData>();
		
		private Dictionary<ulong, packet.SCBattleReport>	mBattleReportDic = new Dictionary<ulong, packet.SCBattleReport>();

        private List<PointDefenceData>          mDefenceDataList = new List<PointDefenceData>();
		
		public EArmyWarState State
		{
			get{ return mState; }
		}
		
		public string PointOwnerName
		{
			get;
			set;
		}
		
		public string PointOccupierName
		{
			get;
			set;
		}
		
		public int PointScore
		{
			get;
			set;
		}

		public List<RoleArmyWarBuffData> GetBuffDataList()
		{
			return mBuffDataList;
		}
		
		public List<ArmyWarLogData> GetLogList()
		{
			return mLogInfoList;
		}
		
		public Dictionary<ulong, packet.SCBattleReport> GetBattleReportDic()
		{
			return mBattleReportDic;
		}

        public List<PointDefenceData> GetDefenceDataList()
        {
            return mDefenceDataList;
        }

		/// <summary>
		/// Upsert by Index via a linear scan: if Index 3 exists with Lvl 1, AddBuffData(3, 2)
		/// changes it to Lvl 2 instead of adding a second entry.
		/// </summary>
		public void AddBuffData(uint index, uint lvl)
		{
			foreach(RoleArmyWarBuffData buffData in mBuffDataList)
			{
				if( index == buffData.Index )
				{
					buffData.Lvl = lvl;
					return;
				}
			}
			
			RoleArmyWarBuffData data = new RoleArmyWarBuffData();
			data.Index = index;
			data.Lvl = lvl;
			mBuffDataList.Add(data);
		}

		public void AddBattleReport(ulong index, packet.SCBattleReport battleReport)
		{
			// Indexer assignment replaces any report already stored at this index instead of
			// throwing.
			mBattleReportDic[index] = battleReport;
		}
		
		public packet.SCBattleReport GetBattleReport(ulong index)
		{
			// Stays null when no report exists for the index.
			packet.SCBattleReport battleReport = null;
			mBattleReportDic.TryGetValue(index, out battleReport);
			return battleReport;
		}

		/// <summary>
		/// Only the collections are cleared; state, countdown, point names and score keep their
		/// values.
		/// </summary>
		public void ClearData()
		{
			mBuffDataList.Clear();
			mLogInfoList.Clear();
			mBattleReportDic.Clear();
            mDefenceDataList.Clear();
		}
		
		public void SetStateAndTime(EArmyWarState state, long countdownTime)
		{
			mState = state;
			mCountdownTime = countdownTime;

			// The main UI icon receives the new state on every call.
			UIManager.Instance.MainUI.FuncIconScript.SetGuildWarState(mState);

			// When the war ends, an open point detail window is replaced by the main UI.
			if( state == EArmyWarState.End )
			{
				if( UIManager.Instance.IsShow(UIType.ArmyWarPointDetail) )
					UIManager.Instance.ShowUI(UIType.Main);
			}
		}
		
		public void BeginCountdown()
		{
			// Registers Countdown with the timer manager; StopCountdown removes it by the same
			// method.
			TimerManager.Instance.CreateTimer(Countdown, 0.0f, 1.0f);
		}
		
		public void StopCountdown()
		{
			TimerManager.Instance.KillTimer(Countdown);
		}
		
		private void Countdown(int deltaSeconds)
		{
			// Nothing is done once the time reaches zero, so the windows stop refreshing; 5
			// seconds left with a delta of 7 gives -2, clamped to 0 and shown once more.
			if( mCountdownTime > 0 )
			{
				mCountdownTime -= deltaSeconds;
				if( mCountdownTime < 0 )
					mCountdownTime = 0;
				
				if( UIManager.Instance.IsCreate(UIType.Main) && UIManager.Instance.IsShow(UIType.Main) )
				{
					UIManager.Instance.MainUI.FuncIconScript.SetGuildWarCountdown(mCountdownTime);
				}
				
				if( UIManager.Instance.IsCreate(UIType.ArmyWar) && UIManager.Instance.IsShow(UIType.ArmyWar) )
				{
					UIManager.Instance.ArmyWarUI.SetArmyWarCountdown(mState, mCountdownTime);
				}
			}
		}
	}
}
