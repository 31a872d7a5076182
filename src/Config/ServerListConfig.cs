/*
 * Parses a JSON server list with LitJson and keeps the entries keyed by their Id. The JSON needs a
 * top-level "list" array shaped like the generic wrapper, and FillData discards all earlier
 * entries.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;

namespace Config
{
	public class ServerListJsonData<T>
	{	
		public List<T> list;
	}
	
	public class ServerListConfig : MonoBehaviour
	{
		private Dictionary<int, ServerListInfo> 	m_infoDict = new Dictionary<int, ServerListInfo>();
		
		public Dictionary<int, ServerListInfo> GetInfoDict()
		{
			return m_infoDict;
		}
		
		public ServerListInfo GetInfo(int id)
		{
			// A missing id is logged, but the indexer below still throws KeyNotFoundException.
			if(!m_infoDict.ContainsKey(id))
			{
				Common.Output.Error("ServerListConfig.GetServerListInfo() dictionary id="+id+" does not exist!");
			}
			
			return m_infoDict[id];
		}
		
		public void FillData(string jsonText)
		{
			m_infoDict.Clear();
			
			ServerListJsonData<ServerListInfo> 	listData = new ServerListJsonData<ServerListInfo>();
			listData = JsonMapper.ToObject<ServerListJsonData<ServerListInfo>>(jsonText);
			
			foreach(ServerListInfo info in listData.list)
			{
				// Dictionary.Add throws if two entries share an Id.
				m_infoDict.Add(info.Id, info);
			}
		}
	}
}
