/*
 * Singleton holding the boss war state, its countdown, a capped list of fight records and a saved
 * troop list. AddFightRecord turns a broadcast type and its UTF-8 byte parameters into colored
 * text, using format strings and colors from config. It appends the record and drops the oldest
 * once the list is over the configured maximum. BeginCountdown registers a timer that lowers the
 * remaining seconds and refreshes the main and boss war windows while time remains, and
 * StopCountdown removes it.
 */
using System.Collections.Generic;
using Common;
using UILogic;
using Logic;
using packet;
using Config;

namespace Data
{
	#region FightRecord
	public class FightRecordData
	{
		/// <summary>
		/// The caller's time string, stored unchanged.
		/// </summary>
		public string Time;
		/// <summary>
		/// Holds the color string directly followed by the formatted text.
		/// </summary>
		public string Desc;
	}
	#endregion

	public class BossWarData : Singleton<BossWarData> 
	{
		private BossWarState 						m_state;
		private long 								m_countdownTime;
		
		private List<FightRecordData> 				m_recordDataList = new List<FightRecordData>();
		private List<TroopData>						m_savedTroopList = new List<TroopData>();
		
		/// <summary>
		/// Nothing on screen changes here; the next Countdown tick pushes the state and time to the
		/// windows.
		/// </summary>
		public void SetStateAndTime(BossWarState state, long countdownTime)
		{
			m_state = state;
			m_countdownTime = countdownTime;
		}

		public List<FightRecordData> GetRecordDataList()
		{
			return m_recordDataList;
		}
		
		public List<TroopData> GetSavedTroopList()
		{
			return m_savedTroopList;
		}

		/// <summary>
		/// Common, HighHurt and DestroyBattery read three parameters, while Win and GetItem read
		/// two; fewer entries throw on indexing. Any other type leaves text and color empty but
		/// still adds a record.
		/// </summary>
		public void AddFightRecord(string time, BroadcastType type, List<byte[]> param, bool self)
		{
			string desc = string.Empty;
			string color = string.Empty;
			
			if( type == BroadcastType.Common )
			{
				string format = ConfigManager.Instance.SingleConfig.GetInfo().AttackBossCommon;
				string p1 = ConvertEx.UTF8ToStr(param[0]);
				string p2 = ConvertEx.UTF8ToStr(param[1]);
				string p3 = ConvertEx.UTF8ToStr(param[2]);
				desc = string.Format(format,p1,p2,p3);
				color = ConfigManager.Instance.ColorConfig.GetInfo().AttackBossCommon;
			}
			
			if( type == BroadcastType.HighHurt )
			{
				string format = ConfigManager.Instance.SingleConfig.GetInfo().AttackBossHighHurt;
				string p1 = ConvertEx.UTF8ToStr(param[0]);
				string p2 = ConvertEx.UTF8ToStr(param[1]);
				string p3 = ConvertEx.UTF8ToStr(param[2]);
				desc = string.Format(format,p1,p2,p3);
				color = ConfigManager.Instance.ColorConfig.GetInfo().AttackBossHighHurt;
			}
			
			if( type == BroadcastType.DestroyBattery )
			{
				string format = ConfigManager.Instance.SingleConfig.GetInfo().AttackBossDestroyBattery;
				string p1 = ConvertEx.UTF8ToStr(param[0]);
				string p2 = ConvertEx.UTF8ToStr(param[1]);
				string p3 = ConvertEx.UTF8ToStr(param[2]);
				desc = string.Format(format,p1,p2,p3);
				color = ConfigManager.Instance.ColorConfig.GetInfo().AttackBossDestroyBattery;
			}
			
			if( type == BroadcastType.Win )
			{
				string format = ConfigManager.Instance.SingleConfig.GetInfo().AttackBossDestroy;
				string p1 = ConvertEx.UTF8ToStr(param[0]);
				string p2 = ConvertEx.UTF8ToStr(param[1]);
				desc = string.Format(format,p1,p2);
				color = ConfigManager.Instance.ColorConfig.GetInfo().AttackBossDestroy;
			}
			
			if( type == BroadcastType.GetItem )
			{
				string format = ConfigManager.Instance.SingleConfig.GetInfo().AttackBossGetItem;
				string p1 = ConvertEx.UTF8ToStr(param[0]);
				string p2 = ConvertEx.UTF8ToStr(param[1]);
				desc = string.Format(format,p1,p2);
				color = ConfigManager.Instance.ColorConfig.GetInfo().AttackBossGetItem;
			}
			
			// The self color replaces the type's color whatever the type.
			if( self )
			{
				color = ConfigManager.Instance.ColorConfig.GetInfo().AttackBossSelf;
			}
				
			FightRecordData recordData = new FightRecordData();
			recordData.Time = time;
			recordData.Desc = color + desc;
			m_recordDataList.Add(recordData);
			
			// Adding to a list already at the cap removes the oldest entry: with a cap of 50, the
			// 51st record pushes out index 0 and the list is back to 50.
			uint maxCount = ConfigManager.Instance.BaseFormulaConfig.GetInfo().MaxBossWarRecordCount;
			if( m_recordDataList.Count > maxCount && m_recordDataList.Count > 0)
			{
				FightRecordData newData = m_recordDataList[0];
				m_recordDataList.Remove(newData);
			}
		}

		/// <summary>
		/// Unlike the army war store, this also resets the state to Close and the countdown to
		/// zero.
		/// </summary>
		public void ClearData()
		{
			m_state = BossWarState.Close;
			m_countdownTime = 0;
			m_recordDataList.Clear();
			m_savedTroopList.Clear();
		}
		
		public void BeginCountdown()
		{
			TimerManager.Instance.CreateTimer(Countdown, 0.0f, 1.0f);
		}

		public void StopCountdown()
		{
			TimerManager.Instance.KillTimer(Countdown);
		}
		
		/// <summary>
		/// Called by the timer registered in BeginCountdown with the elapsed seconds.
		/// </summary>
		private void Countdown(int deltaSeconds)
		{
			// Time is clamped at zero, and after that the windows are no longer refreshed.
			if( m_countdownTime > 0 )
			{
				m_countdownTime -= deltaSeconds;
				if( m_countdownTime < 0 )
					m_countdownTime = 0;

				if( UIManager.Instance.IsCreate(UIType.Main) && UIManager.Instance.IsShow(UIType.Main) )
				{
					// The state is passed along with the time so both windows can show it
					// together.
					UIManager.Instance.MainUI.FuncIconScript.SetBossWartCountdown(m_state ,m_countdownTime);
				}
				
				if( UIManager.Instance.IsCreate(UIType.BossWar) && UIManager.Instance.IsShow(UIType.BossWar) )
				{
					UIManager.Instance.BossWarUI.SetBossWartCountdown(m_state,  m_countdownTime);
				}
			}
		}
	}
}
