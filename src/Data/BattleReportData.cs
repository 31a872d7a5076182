/*
 * Builds the battle playback model: an attacker and a defender camp, each with troop slots, and a
 * list of rounds whose actions hold their targets. The model is filled either from static config
 * tables for scripted fail or victory battles, through FillStaticData, or from a server
 * SCBattleReport packet, through AssignBattleReport. The singleton holds the battle currently
 * loaded, while NewPracticePlaybackData maps a packet into a separate PracticePlaybackData. Only
 * the static path tells the fight UI to fill itself from the new model.
 */
using System;
using System.Collections.Generic;

using Common;
using UILogic;
using Config;

namespace Data
{
	/// <summary>
	/// One troop slot of a camp. Static data sets Hp equal to the tank count, while packet data
	/// copies the server's blood value.
	/// </summary>
	public class BattleTroopData
	{
		private uint			m_posIndex;
		private uint			m_tankID;
		private uint			m_count;	
		private float			m_hp;
		
		public uint PosIndex
		{
			get{ return m_posIndex; }
			set{ m_posIndex = value; }
		}
		
		public uint TankID
		{
			get{ return m_tankID; }
			set{ m_tankID = value; }
		}
		
		public uint Count
		{
			get{ return m_count; }
			set{ m_count = value; }
		}
		
		public float Hp
		{
			get{ return m_hp; }
			set{ m_hp = value; }
		}
	}
	
	public class BattleCampData
	{
		public ulong					m_id;
		private string					m_name;
		private uint					m_level;
		private ulong					m_power;
		private uint					m_head;
		private List<BattleTroopData> 	m_battleTroopDataList = new List<BattleTroopData>();
		
		public ulong ID
		{
			get{ return m_id; }
			set{ m_id = value; }
		}
		
		public string Name
		{
			get{ return m_name; }
			set{ m_name = value; }
		}
		
		public uint Level
		{
			get{ return m_level; }
			set{ m_level = value; }
		}
		
		public ulong Power
		{
			get{ return m_power; }
			set{ m_power = value; }
		}
		
		public uint Head
		{
			get{ return m_head; }
			set{ m_head = value; }
		}
		
		public List<BattleTroopData> GetBattleTroopDataList()
		{
			return m_battleTroopDataList;
		}
	}
	
	/// <summary>
	/// One target hit by an action: the damage, its type, and the count and hp left afterwards.
	/// </summary>
	public class TargerData
	{
		private uint	m_posIndex;
		private uint	m_hurt;
		private uint	m_hurtType;
		private uint	m_surplusCount;
		private float	m_surplusHp;
		
		public uint PosIndex
		{
			get{ return m_posIndex; }
			set{ m_posIndex = value; }
		}
		
		public uint Hurt
		{
			get{ return m_hurt; }
			set{ m_hurt = value; }
		}
		
		public uint HurtType
		{
			get{ return m_hurtType; }
			set{ m_hurtType = value; }
		}
		
		public uint SurplusCount
		{
			get{ return m_surplusCount; }
			set{ m_surplusCount = value; }
		}
		
		public float SurplusHp
		{
			get{ return m_surplusHp; }
			set{ m_surplusHp = value; }
		}
	}
	
	public class ActionData
	{
		public ulong					m_id;
		private uint					m_posIndex;
		private List<TargerData>		m_targerDataList = new List<TargerData>();
		
		public ulong ID
		{
			get{ return m_id; }
			set{ m_id = value; }
		}
		
		public uint PosIndex
		{
			get{ return m_posIndex; }
			set{ m_posIndex = value; }
		}

		public List<TargerData> GetTargerDataList()
		{
			return m_targerDataList;
		}
	}
	
	public class RoundData
	{
		/// <summary>
		/// From static data this is the round's position in the list; from a packet it is the
		/// server's round index.
		/// </summary>
		private uint				m_roundIndex;	
		private List<ActionData>	m_actionDataList = new List<ActionData>();
		
		public uint RoundIndex
		{
			get {return m_roundIndex; }
			set {m_roundIndex = value; }
		}
		
		public List<ActionData> GetActionDataList()
		{
			return m_actionDataList;
		}
	}

	public class BattleReportData : Singleton<BattleReportData>
	{
		private uint					m_sceneID;
		/// <summary>
		/// Both camps start as empty objects and are replaced as a whole by each fill.
		/// </summary>
		private BattleCampData			m_attackerData = new BattleCampData();
		private BattleCampData			m_defenserData = new BattleCampData();
		private List<RoundData>			m_roundDataList = new List<RoundData>();
		
		public uint SceneID
		{
			get{ return m_sceneID; }
			set{ m_sceneID = value; }
		}
		
		public BattleCampData AttackerData
		{
			get{ return m_attackerData; }
			set{ m_attackerData = value; }
		}
		
		public BattleCampData DefenserData
		{
			get{ return m_defenserData; }
			set{ m_defenserData = value; }
		}
		
		public List<RoundData> GetRoundDataList()
		{
			return m_roundDataList;
		}

		public void ClearRoundData()
		{
			m_roundDataList.Clear();
		}
		
		/// <summary>
		/// campDict must contain keys 0 (attacker) and 1 (defender); the dictionary indexer throws
		/// otherwise.
		/// </summary>
		private void FillStaticData(Dictionary<uint, BattleCampInfo> campDict,  List<BattleTroopInfo> troopList, List<BattleActionInfo> actionList)
		{
			// Static battles always use scene 0.
			m_sceneID = 0;
			
			// 初始化兵团数据
			BattleCampInfo campInfo = campDict[0];
			BattleCampData attackerData = new BattleCampData();
			attackerData.ID = 0; 
			attackerData.Name = campInfo.Name;
			attackerData.Level = campInfo.Level;
			attackerData.Head = campInfo.Head;
			attackerData.Power = campInfo.Power;
			List<BattleTroopData> attackerTroopDataList = attackerData.GetBattleTroopDataList();
			
			campInfo = campDict[1];
			BattleCampData defenserData = new BattleCampData();
			defenserData.ID = 1; 
			defenserData.Name = campInfo.Name;
			defenserData.Level = campInfo.Level;
			defenserData.Head = campInfo.Head;
			defenserData.Power = campInfo.Power;
			List<BattleTroopData> defenserTroopDataList = defenserData.GetBattleTroopDataList();

            // Slots with a zero tank ID or count are skipped; camp 0 goes to the attacker and any
            // other camp value to the defender. Hp starts as the count, so 5 tanks give Hp 5.0.
            foreach (BattleTroopInfo info in troopList)
            {
                if (info.tankID > 0 && info.tankCount > 0)
                {
                    BattleTroopData data = new BattleTroopData();
                    data.PosIndex = info.posIndex;
                    data.TankID = info.tankID;
                    data.Count = info.tankCount;
                    data.Hp = (float)info.tankCount;
                    if (info.camp == 0)
                    {
                        attackerTroopDataList.Add(data);
                    }
                    else
                    {
                        defenserTroopDataList.Add(data);
                    }
                }
            }
			
			// The old camps are replaced only after the new ones are fully built.
			m_attackerData = attackerData;
			m_defenserData = defenserData;
			
            // 初始化回合动作数据
			m_roundDataList.Clear();
			// Each camp 0 action opens a new round, so camps 0, 1, 0, 1 give two rounds of two
			// actions each. The first action must be camp 0, or roundIdx below is -1 and indexing
			// throws.
			foreach(BattleActionInfo actionInfo in actionList)
			{
				if(actionInfo.camp == 0)
				{
					RoundData roundData = new RoundData();
					roundData.RoundIndex = (uint)m_roundDataList.Count;
					m_roundDataList.Add(roundData);					
				}
				
				ActionData actionData = new ActionData();
				// Here the action ID is the acting camp, matching the camp IDs 0 and 1 set above.
				actionData.ID = actionInfo.camp;
				actionData.PosIndex = actionInfo.posIndex;
				List<TargerData> dataList = actionData.GetTargerDataList();
				
				// The action's target field is parsed through ListConfig into TargerData entries.
				ListConfig<TargerData> listConfig = new ListConfig<TargerData>();
				listConfig.FillData(actionInfo.targerData);
				foreach(TargerData data in listConfig.GetInfoList())
				{
					TargerData targerData = new TargerData();
					targerData = data;
					// Remaining hp starts equal to the remaining count, the same rule used for
					// troop Hp above.
					targerData.SurplusHp = (float)targerData.SurplusCount;
					dataList.Add(targerData);
				}
				
				// The action joins the most recent round opened above.
				int roundIdx = m_roundDataList.Count - 1;
				List<ActionData> roundActionDataList = m_roundDataList[roundIdx].GetActionDataList();
				roundActionDataList.Add(actionData);
			}
			
			// The fight UI reads the model only after it is complete, in real-time play mode.
			UIManager.Instance.FightUI.FillData(EPlayType.RealTimePlay);
		}
		
		/// <summary>
		/// Scripted losing battle, built from the fail camp, troop and action tables.
		/// </summary>
		public void FillFailStaticData()
		{
			Dictionary<uint, BattleCampInfo> campDict = ConfigManager.Instance.BattleFailCampConfig.GetInfoDict();
			List<BattleTroopInfo> troopList = ConfigManager.Instance.BattleFailTroopConfig.GetInfoList();
			List<BattleActionInfo> actionList = ConfigManager.Instance.BattleFailActionConfig.GetInfoList();
			
			FillStaticData(campDict, troopList, actionList);
		}
		
		/// <summary>
		/// Scripted winning battle, built from the victory tables.
		/// </summary>
		public void FillVictoryStaticData()
		{
			Dictionary<uint, BattleCampInfo> campDict = ConfigManager.Instance.BattleVictoryCampConfig.GetInfoDict();
			List<BattleTroopInfo> troopList = ConfigManager.Instance.BattleVictoryTroopConfig.GetInfoList();
			List<BattleActionInfo> actionList = ConfigManager.Instance.BattleVictoryActionConfig.GetInfoList();
						
			FillStaticData(campDict, troopList, actionList);
		}

		/// <summary>
		/// Writes one packet into the given camps and round list. It appends rather than clears, so
		/// callers must pass fresh or emptied containers.
		/// </summary>
		private void AssignBattleReport(BattleCampData attackerData, BattleCampData defenserData, 
		                               List<RoundData> roundDataList,
		                               packet.SCBattleReport scBR)
		{
			attackerData.ID = scBR.Attacker.ID;
			// Names arrive as UTF-8 byte arrays and are decoded over their full length.
			attackerData.Name = ConvertEx.UTF8ToStr(scBR.Attacker.Name, 0, scBR.Attacker.Name.Length);
			attackerData.Level = scBR.Attacker.Level;
			attackerData.Head = scBR.Attacker.Head;
			// Camp power is taken from the packet's Fight field.
			attackerData.Power = scBR.Attacker.Fight;
			List<BattleTroopData> attackerTroopDataList = attackerData.GetBattleTroopDataList();
			
			foreach(packet.SCBattleReport.Member.Troop troop in scBR.Attacker.Troops)
			{
				BattleTroopData data = new BattleTroopData();
				data.PosIndex = troop.Pos;
				data.TankID = troop.ID;
				data.Count = troop.Count;
				data.Hp = troop.Blood;
				attackerTroopDataList.Add(data);
			}
			
			defenserData.ID = scBR.Defenser.ID;
			defenserData.Name = ConvertEx.UTF8ToStr(scBR.Defenser.Name, 0, scBR.Defenser.Name.Length);
			defenserData.Level = scBR.Defenser.Level;
			defenserData.Head = scBR.Defenser.Head;
			defenserData.Power = scBR.Defenser.Fight;
			List<BattleTroopData> defenserTroopDataList = defenserData.GetBattleTroopDataList();
			
			foreach(packet.SCBattleReport.Member.Troop troop in scBR.Defenser.Troops)
			{
				BattleTroopData data = new BattleTroopData();
				data.PosIndex = troop.Pos;
				data.TankID = troop.ID;
				data.Count = troop.Count;
				data.Hp = troop.Blood;
				defenserTroopDataList.Add(data);
			}
			
			// 实例化战斗轮次
			foreach(packet.SCBattleReport.Round round in scBR.Rounds)
			{
				RoundData roundData = new RoundData();
				roundData.RoundIndex = round.RoundIndex;
				List<ActionData> actionDataList = roundData.GetActionDataList();
				
				foreach(packet.SCBattleReport.Round.Action action in round.Actions)
				{
					ActionData actionData = new ActionData();
					actionData.ID = action.ID;
					actionData.PosIndex = action.Pos;
					List<TargerData> targerDataList = actionData.GetTargerDataList();
					
					foreach(packet.SCBattleReport.Round.Action.Targer targer in action.Targers)
					{
						TargerData data = new TargerData();
						data.PosIndex = targer.Position;
						data.Hurt = targer.Hurt;
						data.HurtType = targer.Type;
						data.SurplusCount = targer.SurplusCount;
						data.SurplusHp = targer.SurplusBlood;
						targerDataList.Add(data);
					}
					
					actionDataList.Add(actionData);
				}
				
				roundDataList.Add(roundData);
			}
		}
		
		public void AssignBattleReport(packet.SCBattleReport scBR)
		{
			// The overload appends to m_roundDataList, so earlier rounds must be cleared first.
			ClearRoundData();
			m_sceneID = scBR.Scene;
			// Fresh camps keep the previous battle's troop lists from being appended to.
			BattleCampData attackerData = new BattleCampData();
			BattleCampData defenserData = new BattleCampData();
			AssignBattleReport(attackerData, defenserData, m_roundDataList, scBR);
			
			m_attackerData = attackerData;
			m_defenserData = defenserData;
		}

		/// <summary>
		/// Fills the new object's own camps and round list and leaves the singleton's current
		/// battle untouched.
		/// </summary>
		public PracticePlaybackData NewPracticePlaybackData(packet.SCBattleReport scBR)
		{
			PracticePlaybackData data = new PracticePlaybackData();
			data.SceneID = scBR.Scene;
			List<RoundData> roundDataList = data.GetRoundDataList();
			AssignBattleReport(data.AttackerData, data.DefenserData, roundDataList, scBR);
			
			return data;
		}
	}
}
