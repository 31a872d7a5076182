/*
 * Maps each entry of the JSON array into a dictionary keyed by the value of the entry type's first
 * public field.
 */
using Common;
using LitJson;
using System.Collections.Generic;
using System.Reflection;

namespace Config
{
    // Keeps a dictionary with First Field(ID) of info as key
	public class DictConfig<K, T> : ConfigBase
	{
		private JsonDataList<T> m_jsonDataList = null;
		private Dictionary<K, T> m_infoDict = new Dictionary<K, T>();

		public override void FillData(string jsonText)
		{
			m_jsonDataList = LitJson.JsonMapper.ToObject<JsonDataList<T>>(jsonText);

			m_infoDict.Clear();
            foreach (T info in m_jsonDataList.array)
            {
                FieldInfo[] fieldInfos = info.GetType().GetFields();
                FieldInfo fieldInfo = fieldInfos[0]; // Assume The first field is the key
                // Unboxing needs K to be exactly that field's type, e.g. a uint ID with K = uint.
                // Add throws on a duplicate key.
                K key = (K)fieldInfo.GetValue(info);
                m_infoDict.Add(key, info);
            }
		}

        public Dictionary<K, T> GetInfoDict()
        {
            return m_infoDict;
        }

		public T GetInfo(K key)
		{
			// A missing key is logged, and then the indexer still throws KeyNotFoundException.
			if (!m_infoDict.ContainsKey(key))
			{
				Output.Error("DictConfig.GetInfo() dictionary key " + key + " does not exist!");
			}
			return m_infoDict[key];
		}
	}
}
