/*
 * Makes a model's renderers pulse between two configured colours and restores their own colours
 * afterwards. Create reads the start and end colours and the speed from ModelTwinkleConfig and
 * collects the model hierarchy. SetEnabled(true) snapshots each renderer's _Color, Update then
 * lerps _Color every frame, and SetEnabled(false) writes the snapshot back. Refresh has to run
 * again whenever meshes are added under m_model, so that the child list matches the hierarchy.
 */
using UnityEngine;
using System.Collections.Generic;
using Config;
using Common;

namespace Logic
{
	// 模型闪烁
	public class ModelTwinkle : MonoBehaviour 
	{
		// 模型
		public GameObject m_model = null;

		// 是否打开
		private bool m_isEnabled = false;

		// 速度
		private float m_speed = 0F;

		// 闪烁的开始颜色值
		private Color m_colorStart = new Color();
		private Color m_colorEnd = new Color();

		// 子物体列表
		private List<Transform> m_childList = new List<Transform>();
		// 记录默认颜色值用的字典列表
		private Dictionary<string, Color> m_defaultColorDict = new Dictionary<string, Color>();


		/// <summary>
		/// Write-only; a value set here is replaced by the configured speed on the next Create.
		/// </summary>
		public float Speed
		{
			set { m_speed = value; }
		}
			
		
		// 初始化
		public void Create()
		{		
			Refresh();
			
			ModelTwinkleInfo info = ConfigManager.Instance.ModelTwinkleConfig.GetInfo();
			// Built from three components, so alpha is 1 at both ends of the pulse.
			m_colorStart = new Color(info.startR, info.startG, info.startB);
 			m_colorEnd = new Color(info.endR, info.endG, info.endB);
			m_speed = info.speed;
		}
		
		// 帧
		private void Update()
		{
			// 如果没开启，直接返回
			if (m_isEnabled == false) {
				return;
			}
			ChangeColor();
		}
		
		// 设置开关
		public void SetEnabled(bool enabled)
		{
			// Repeated calls with the same state return early, so a second enable cannot overwrite
			// the saved colours with pulsing ones.
			if (enabled == m_isEnabled) {
				return;
			}
			
			if (enabled) {
				SaveDefaultColor();
			}
			else {
				RecoverDefaultColor();
			}
			
			m_isEnabled = enabled;
		}
		
		// 刷新
		public void Refresh()
		{
			m_childList.Clear();
			GetAllChild(m_model.transform);	
		}

		// 保存默认的shader--保存颜色值
		private void SaveDefaultColor()
		{
			m_defaultColorDict.Clear();

			foreach (Transform subChild in m_childList) {
				
				string key = subChild.GetInstanceID().ToString();

				// mesh过滤器
				MeshRenderer render1 = subChild.GetComponent<MeshRenderer>();
				if (render1 != null && render1.material.HasProperty("_Color")) {
					Color defaultShader = render1.material.GetColor("_Color");
					// Keyed by instance id, so children that share a name keep their own colour.
					m_defaultColorDict.Add(key, defaultShader);
				}
				
				// 骨骼蒙皮动画
				SkinnedMeshRenderer render2 = subChild.GetComponent<SkinnedMeshRenderer>();
				if (render2 != null && render2.material.HasProperty("_Color")) {
					Color defaultShader = render2.material.GetColor("_Color");
					m_defaultColorDict.Add(key, defaultShader);
				}
			}
		}
		
		// 变更shader颜色值
		private void ChangeColor()
		{
			// PingPong folds the time into a 0 to 1 to 0 ramp: speed 2 at 0.8 s gives 1.6, which
			// folds to 0.4, so the colour is 40% of the way from start to end. Dividing by 1
			// leaves the value unchanged.
			float t = Mathf.PingPong(m_speed * Time.time, 1F) / 1F;

			foreach (Transform subChild in m_childList) {
				
				// mesh过滤器
				MeshRenderer render1 = subChild.GetComponent<MeshRenderer>();
				if (render1 != null && render1.material.HasProperty("_Color")) {
					render1.material.SetColor("_Color", Color.Lerp(m_colorStart, m_colorEnd, t));
				}
				
				// 骨骼蒙皮动画
				SkinnedMeshRenderer render2 = subChild.GetComponent<SkinnedMeshRenderer>();
				if (render2 != null && render2.material.HasProperty("_Color")) {
					render2.material.SetColor("_Color", Color.Lerp(m_colorStart, m_colorEnd, t));
				}
			}
		}

		// 恢复默认的颜色值
		private void RecoverDefaultColor()
		{
			foreach (Transform subChild in m_childList) {
				
				string key = subChild.GetInstanceID().ToString();
				// Children collected by Refresh after the snapshot have no entry and keep whatever
				// colour the pulse last set.
				if (m_defaultColorDict.ContainsKey(key)) {
					
					// mesh过滤器
					MeshRenderer render1 = subChild.GetComponent<MeshRenderer>();
					if (render1 != null && render1.material.HasProperty("_Color")) {
						Color defaultShader = m_defaultColorDict[key];
						render1.material.SetColor("_Color", defaultShader);
					}
					
					// 骨骼蒙皮动画
					SkinnedMeshRenderer render2 = subChild.GetComponent<SkinnedMeshRenderer>();
					if (render2 != null && render2.material.HasProperty("_Color")) {
						Color defaultShader = m_defaultColorDict[key];
						render2.material.SetColor("_Color", defaultShader);
					}
				}
			}
		}

		// 获取指定根节点的所有子节点
		private void GetAllChild(Transform treeSource) 
		{
			if (treeSource.childCount > 0) {
				for (int i = 0; i < treeSource.childCount; i ++) {
					
					Transform child = treeSource.GetChild(i);
					GetAllChild(child);
				}
			}
			
			// 添加
			m_childList.Add(treeSource);
		}
	}
}
