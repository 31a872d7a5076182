/*
 * Swaps every renderer under a model to a named shader and later puts the original shaders back.
 * Create collects the model and all its descendants into m_childList. SetEnabled(true) records
 * each child's current shader name by instance id the first time, then assigns the target shader.
 * SetEnabled(false) looks the saved names up again with Shader.Find. Subclasses such as
 * ModelFadeout reuse the child list and the switch.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Logic
{
	// 模型shader基础类
	public class ModelShader : MonoBehaviour 
	{	
		// 模型
		public GameObject m_model = null;

		// 目标shader的名称
		public string m_shaderName;
		
		// 子物体列表
		protected List<Transform> m_childList = new List<Transform>();
		// 记录默认shader用的字典列表
		protected Dictionary<string, string> m_defaultShaderDict = new Dictionary<string, string>();



		// 初始化
		void Start () 
		{

		}

		// 初始化
		public void Create()
		{
			m_childList.Clear();
			GetAllChild(m_model.transform);
		}
		/// <summary>
		/// Overload that takes the model and shader name as arguments; the parameterless Create
		/// relies on m_model having been assigned already.
		/// </summary>
		public void Create(GameObject model, string shaderName)
		{
			m_childList.Clear();
			GetAllChild(model.transform);	
			
			m_model = model;
			m_shaderName = shaderName;
		}
		
		// 设置开关
		public void SetEnabled(bool enabled)
		{
			if (enabled) {
				// 保存默认的shader
				if (m_defaultShaderDict.Count == 0) {
					SaveDefaultShader();
				}	
				SetShader();	
			}
			else {
				// 恢复成默认的shader
				RecoverDefaultShader();
			}
		}
		
		// 保存默认的shader
		protected void SaveDefaultShader()
		{
			// Keyed by instance id, so children that share a name keep their own shader.
			m_defaultShaderDict.Clear();

			foreach (Transform subChild in m_childList) {

				string key = subChild.GetInstanceID().ToString();

				// mesh过滤器
				MeshRenderer render1 = subChild.GetComponent<MeshRenderer>();
				if (render1 != null) {
					string defaultShaderName = render1.material.shader.name;
					m_defaultShaderDict[key] = defaultShaderName;
				}
				
				// 骨骼蒙皮动画
				SkinnedMeshRenderer render2 = subChild.GetComponent<SkinnedMeshRenderer>();
				if (render2 != null) {
					// If one child has both renderer types, the skinned renderer's shader name
					// overwrites the mesh renderer's under the same key.
					string defaultShaderName = render2.material.shader.name;
					m_defaultShaderDict[key] = defaultShaderName;
				}
			}
		}
		

		// 设置shader
		protected void SetShader()
		{
			Shader targetShader = Shader.Find(m_shaderName);

			foreach (Transform subChild in m_childList) {

				// mesh过滤器
				MeshRenderer render1 = subChild.GetComponent<MeshRenderer>();
				if (render1 != null) {
					string shaderName = render1.material.shader.name;
					// Renderers already on Particles/Multiply keep that shader; continue moves to
					// the next child, so that child's SkinnedMeshRenderer is not touched either.
					if (shaderName == "Particles/Multiply") {
						continue;
					}
					
					render1.material.shader = targetShader;
				}
				
				// 骨骼蒙皮动画
				SkinnedMeshRenderer render2 = subChild.GetComponent<SkinnedMeshRenderer>();
				if (render2 != null) {
					string shaderName = render2.material.shader.name;
					if (shaderName == "Particles/Multiply") {
						continue;
					}
					
					render2.material.shader = targetShader;
				}
			}			
		}
		
		// 恢复默认的shader
		protected void RecoverDefaultShader()
		{
			foreach (Transform subChild in m_childList) {
				
				string key = subChild.GetInstanceID().ToString();
				if (m_defaultShaderDict.ContainsKey(key)) {
					
					// 默认的shader名称
					string shaderName = m_defaultShaderDict[key];
					Shader defaultShader = Shader.Find(shaderName);
					
					// mesh过滤器
					MeshRenderer render1 = subChild.GetComponent<MeshRenderer>();
					if (render1 != null) {
						render1.material.shader = defaultShader;
					}
					
					// 骨骼蒙皮动画
					SkinnedMeshRenderer render2 = subChild.GetComponent<SkinnedMeshRenderer>();
					if (render2 != null) {
						render2.material.shader = defaultShader;
					}
				}
			}
		}
		
		// 获取指定根节点的所有子节点
		protected void GetAllChild(Transform treeSource) 
		{
			// Post-order walk: descendants are added before their parent, and the root passed in
			// is added last, so the list is never empty.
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
