/*
 * Creates the floating name, level and progress bar for a building and sets their values. The UI
 * object is made under FollowTargetUIRoot.RootObject rather than under the building, and is told
 * to follow this transform. Create has to run before any setter, because every setter goes through
 * m_buildingUI.
 */
using Common;
using Config;
using UILogic;
using UnityEngine;

namespace Logic 
{
	// 资源区建筑物UI
	public class ResAreaBuildingUI : MonoBehaviour 
	{
		// 建筑UI
		private UIResAreaBuilding m_buildingUI;

		protected virtual void OnDisable()
		{
			// The UI lives outside this object's hierarchy, so it is destroyed here explicitly
			// when the building is disabled.
			if (m_buildingUI != null) {
				DestroyImmediate(m_buildingUI.gameObject);
			}
		}

		public void Create()
		{
			PrefabInfo prefabInfo = ConfigManager.Instance.PrefabConfig.GetInfo();

			GameObject prefab = ResourcesManager.LoadPrefab(prefabInfo.resAreaBuildingUIPrefab);
			GameObject newObj = NGUITools.AddChild(FollowTargetUIRoot.RootObject, prefab);
			
			// 添加脚本
			m_buildingUI = newObj.GetComponent<UIResAreaBuilding>();
			m_buildingUI.FollowTarget(transform);
			
			m_buildingUI.ResetUI();
		}

		// 设置名称
		public void SetName(string name)
		{
			m_buildingUI.NameLabel.text = name;
		}
		
		// 设置等级
		public void SetLevel(uint level)
		{
			m_buildingUI.LevelLabel.text = "Lv." + level;
		}
		
		// 设置升级进度条
		public void SetUpgradeProcess(long surplus, long sum)
		{
			m_buildingUI.ProgressbarSlider.value = Global.SurplusTimeToPercent(surplus, sum);
		}
		
		// 设置名称开关
		public void SetNameVisible(bool visible)
		{
			m_buildingUI.NameObject.SetActiveSelf(visible);
		}
		
		// 设置等级开关
		public void SetLevelVisible(bool visible)
		{
			m_buildingUI.LevelObject.SetActiveSelf(visible);
		}
		
		// 设置进度条开关
		public void SetProgressbarVisible(bool visible)
		{
			m_buildingUI.ProgressbarObject.SetActiveSelf(visible);
		}
	}
}
