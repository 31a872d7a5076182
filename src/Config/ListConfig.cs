using LitJson;
using System.Collections.Generic;

namespace Config
{
    // This is used to fill a list of cetain info
    public class JsonDataList<T>
    {
        /// <summary>
        /// The JSON must have a top-level "array" field; the field name is what LitJson maps.
        /// </summary>
        public List<T> array = null;
    }

    // Keeps a simple list
	public class ListConfig<T> : ConfigBase
	{
		JsonDataList<T> m_jsonDataList = null;

		public override void FillData(string jsonText)
		{
            m_jsonDataList = LitJson.JsonMapper.ToObject<JsonDataList<T>>(jsonText);
		}

        /// <summary>
        /// Returns the stored list itself, so callers see later changes to it. Throws if FillData
        /// has not run.
        /// </summary>
        public List<T> GetInfoList()
        {
            return m_jsonDataList.array;
        }
	}
}
