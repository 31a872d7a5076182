//----------------------------------------------
// 坦克车库镜头适配器
//----------------------------------------------
using UnityEngine;

namespace UILogic
{
	/// <summary>
	/// On Start, asks the shared Adjust instance to set the root's manual height and to size both
	/// the full-screen sprite and the camera texture to full-screen dimensions; an Adjust must
	/// already exist.
	/// </summary>
	public class AdjustCameraTexture : MonoBehaviour
	{
        public UIRoot m_root;
        public UISprite m_fullScreenSprite;
        public UITexture m_cameraTexture;

        void Start()
        {
            AdjustUI();
        }

        private void AdjustUI()
        {
            Adjust.Instance.AdaptiveUI(m_root);
            Adjust.Instance.AdaptiveFullScreenSprite(m_fullScreenSprite);
            Adjust.Instance.AdaptiveFullScreenSprite(m_cameraTexture);
        }
	}
}
