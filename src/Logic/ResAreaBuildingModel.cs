/*
 * Holds the two model layers of a building slot: a base model created once per cell from
 * ResAreaBuildingConfig, and a building model chosen by building type that can be created and
 * destroyed. Both are placed under this object with zero local position, identity rotation and
 * unit scale. ExistsModel reflects only the building model.
 */
using UnityEngine;
using Common;
using Config;

namespace Logic
{
	// 资源区建筑物模型
	public class ResAreaBuildingModel : MonoBehaviour
	{
		// 基础模型
		private GameObject m_baseModelObject;
		// 建筑物模型
		private GameObject m_buildingModelObject;
		
		// 模型物体是否存在
		public bool ExistsModel
		{
			get { return m_buildingModelObject != null; }
		}
		
		// 初始化
		public void Create(uint buildingIndex)
		{	
			// 读取配置
			ResAreaBuildingInfo info = ConfigManager.Instance.ResAreaBuildingConfig.GetInfo(buildingIndex);
			// 加载预制
			GameObject prefab = ResourcesManager.LoadPrefab(info.BasePrefab);		
			// 克隆
			GameObject newObj = Object.Instantiate(prefab) as GameObject;
			// 设置父
			Transform newTransform = newObj.transform;
			newTransform.parent = this.transform;
			// 父节点缩放为1
			newTransform.localPosition = Vector3.zero;
			newTransform.localRotation = Quaternion.identity;
			newTransform.localScale = Vector3.one;
			
			// 加入
			m_baseModelObject = newObj;
		}
		
		// 创建模型
		public void CreateBuildingModel(uint buildingType)
		{
			// 读取配置
			ResAreaBuildingModelInfo info = ConfigManager.Instance.ResAreaBuildingModelConfig.GetInfo(buildingType);
			// 加载预制
			GameObject prefab = ResourcesManager.LoadPrefab(info.Prefab);
			// 克隆
			GameObject newObj = Object.Instantiate(prefab) as GameObject;
			// 设置父
			Transform newTransform = newObj.transform;
			newTransform.parent = this.transform;
			// 父节点缩放为1
			newTransform.localPosition = Vector3.zero;
			newTransform.localRotation = Quaternion.identity;
			newTransform.localScale = Vector3.one;
			
			// 加入
			m_buildingModelObject = newObj;
		}
			
		// 销毁模型
		public void DestroyBuildingModel()
		{
			if (m_buildingModelObject != null) {
				// DestroyImmediate takes the model out of the hierarchy at once, so the
				// ModelTwinkle.Refresh that ResAreaBuilding.Demolition calls next no longer
				// collects its transforms.
				Object.DestroyImmediate(m_buildingModelObject);
				m_buildingModelObject = null;
			}
		}
		
	}
}
