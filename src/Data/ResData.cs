/*
 * Holds resource amounts for the role. ResourceData is five ulong counters, one per resource, each
 * stored in thousands per the existing note. RoleResData is a singleton that bundles three such
 * sets (ResData, OutputData and VolumeData) with a separate DepotProtect value.
 */
using Common;
using DataModel;
using UnityEngine;

namespace Data
{
    // 资源数据(单位:千, 显示的时候请注意显示格式化(除以1000))
	public class ResourceData
	{
		public ulong Iron
		{
			get { return m_iron; }
			set { m_iron = value; }
		}

		public ulong Nickel
		{
			get { return m_nickel; }
			set { m_nickel = value; }
		}

		public ulong HeavyOil
		{
			get { return m_heavyOil; }
			set { m_heavyOil = value; }
		}

		public ulong DU
		{
			get { return m_du; }
			set { m_du = value; }
		}

		public ulong Amethyst
		{
			get { return m_amethyst; }
			set { m_amethyst = value; }
		}

		/// <summary>
		/// All five amounts start at zero and, being ulong, can only hold values from zero upward.
		/// </summary>
		private ulong m_iron = 0;

		private ulong m_nickel = 0;

		private ulong m_heavyOil = 0;

		private ulong m_du = 0;

		private ulong m_amethyst = 0;
	}

    // 角色数据:资源(铁、石油、镍、铀、金)
	public class RoleResData : Singleton<RoleResData>
    {
        public RoleResData()
        {
        }

		public ResourceData ResData
		{
			get { return m_resData; }
			set { m_resData = value; }
		}

		public ResourceData OutputData
		{
			get { return m_outputData; }
			set { m_outputData = value; }
		}

		public ResourceData VolumeData
		{
			get { return m_volumeData; }
			set { m_volumeData = value; }
		}

		public ulong DepotProtect
		{
			get { return m_depotProtect; }
			set { m_depotProtect = value; }
		}

		public void ClearAllData()
		{
		}

		private ulong m_depotProtect = 0;

		/// <summary>
		/// The three sets are created with the singleton, so each getter returns a zeroed object
		/// until something fills it or a setter replaces it.
		/// </summary>
		private ResourceData m_resData = new ResourceData();

		private ResourceData m_outputData = new ResourceData();

		private ResourceData m_volumeData = new ResourceData();
    }

}
