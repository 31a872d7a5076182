using LitJson;

namespace Config
{
	// Fill info of a single object.
	public class ObjectConfig<T> : ConfigBase
	{
		private T m_data;

		/// <summary>
		/// Each call replaces the stored object completely.
		/// </summary>
		public override void FillData(string jsonText)
		{
			m_data = LitJson.JsonMapper.ToObject<T>(jsonText);
		}

		public T GetInfo()
		{
			return m_data;
		}
	}
}
