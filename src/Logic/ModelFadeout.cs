/*
 * Fades a model out by lowering the alpha of each renderer's _TintColor from 1 to 0 over a set
 * time, on top of the shader swap inherited from ModelShader. SetEnabled(true) swaps the shaders
 * and starts the per-frame fade; when the time is up, Update resets its timer and clears only its
 * own flag.
 */
using UnityEngine;
using Config;
using Common;

namespace Logic
{
	// 根据时间淡出
	public class ModelFadeout : ModelShader
	{
		// 是否打开
		private bool m_isEnabled = false;

		// 总时间
		private float m_totalTime = 0F;
		
		// 当前时间
		private float m_currentTime = 0F;

		// 淡出的颜色值
		private Color m_fadeoutColor = new Color();
	
		// 初始化
		public void Create(GameObject model, string shaderName, 
		                   float fadeoutTime, Color fadeoutColor)
		{
			m_childList.Clear();
			GetAllChild(model.transform);
			
		 	// 模型		
			m_model = model;
			// shader名称
			m_shaderName = shaderName;

			// 总时间
			m_totalTime = fadeoutTime;		
			// 淡出的颜色值
			m_fadeoutColor = fadeoutColor;
		}

		// 设置开关
		public void SetEnabled(bool enabled)
		{
			base.SetEnabled(enabled);
			m_isEnabled = enabled;
		}

		// 帧
		private void Update()
		{
			// 如果没开启，直接返回
			if (m_isEnabled == false) {
				return;
			}

			// 时间过去
			m_currentTime = m_currentTime + Time.deltaTime;
			
			// Worked example: a total of 2 s with 0.5 s elapsed gives alpha 0.75. A total of zero
			// never reaches the division, because the elapsed time is never below zero.
			if (m_currentTime < m_totalTime) {	// 时间没到
				
				// 淡出值: 1---->0
				float alphaValue = 1 - m_currentTime / m_totalTime;

				// 该组件的所有模型
				foreach (Transform subChild in m_childList) {

					// mesh过滤器
					MeshRenderer render1 = subChild.GetComponent<MeshRenderer>();
					if (render1 != null && render1.material.HasProperty("_TintColor")) {
						m_fadeoutColor.a = alphaValue;
						render1.material.SetColor("_TintColor", m_fadeoutColor);
					}
					
					// 骨骼蒙皮动画
					SkinnedMeshRenderer render2 = subChild.GetComponent<SkinnedMeshRenderer>();
					if (render2 != null && render2.material.HasProperty("_TintColor")) {
						m_fadeoutColor.a = alphaValue;
						render2.material.SetColor("_TintColor", m_fadeoutColor);
					}
				}
			} else {	// 时间到了
				m_currentTime = 0F;
				m_isEnabled = false;
			}
		}
		
	}
}
