/*
 * Makes a model blink by pulsing the alpha of every mesh and skinned mesh renderer found under it.
 * Create collects the model's child transforms into m_childList and reads the speed and alpha
 * range from config. While SetEnabled(true) is in effect, Update recomputes the alpha each frame.
 */
using Config;
using UnityEngine;

namespace Logic
{
    public class ModelAlphaTwinkle : ModelShader
    {
        private bool m_isEnabled = false;
        private ModelAlphaTwinkleInfo m_info = null;

        private void Update()
        {
            if (m_isEnabled)
            {
                ChangeAlpha();
            }
        }

        //创建函数
        public void Create()
        {
            m_childList.Clear();
            GetAllChild(m_model.transform);

            m_info = Common.Singleton<ConfigManager>.Instance.ModelAlphaTwinkleConfig.GetInfo();
        }

        //设置激活（闪烁特效）
        public void SetEnabled(bool enabled)
        {
            base.SetEnabled(enabled);
            m_isEnabled = enabled;
        }

        //改变透明度（闪烁特效）
        private void ChangeAlpha()
        {
            // PingPong runs from 0 to 1 and back, and alpha goes from max at 0 to min at 1. With a
            // speed of 2, one full blink takes 1 second.
            float value = Mathf.PingPong((float)m_info.speed * Time.time, 1.0f) / 1.0f;
            float alpha = Mathf.Lerp((float)m_info.maxAlphaValue, (float)m_info.minAlphaValue, value);
            foreach (Transform childTransform in m_childList)
            {
                MeshRenderer meshRender = childTransform.GetComponent<MeshRenderer>();
                if (meshRender != null)
                {
                    // Renderer.material returns a per-renderer material instance, so only this
                    // model's colour changes; RGB is kept and only alpha is replaced.
                    Color color = meshRender.material.color;
                    meshRender.material.color = new Color(color.r, color.g, color.b, alpha);
                }

                SkinnedMeshRenderer skinnedMeshRenderer = childTransform.GetComponent<SkinnedMeshRenderer>();
                if(skinnedMeshRenderer!=null)
                {
                    Color color = skinnedMeshRenderer.material.color;
                    skinnedMeshRenderer.material.color = new Color(color.r, color.g, color.b, alpha);
                }
            }
        }
    }
}
