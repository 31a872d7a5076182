/*
 * Fades a full-screen sprite from opaque to clear over one second after Show, then hides the
 * panel.
 */
using Logic;
using UnityEngine;

namespace UILogic
{
    public class UIFightCurtain : UIBase
    {
        public UISprite CenterSprite;

        private float m_totalTime = 0.0f;
        private float m_currentTime = 0.0f;
        private bool m_update = false;

        public override void Init()
        {
            Adjust.Instance.AdaptiveFullScreenSprite(CenterSprite);
        }

        public override void Show()
        {
            SetPanelActive(true);

            CenterSprite.alpha = 1.0f;
            // Show restarts the fade, so calling it during a fade begins again at full alpha.
            m_currentTime = 0.0f;
            m_totalTime = 1.0f;
            m_update = true;
        }

        void Update()
        {
            if (!m_update)
            {
                return;
            }

            m_currentTime += Time.deltaTime;
            
            if (m_currentTime < m_totalTime)
            {
                // Division binds first, so this is 1 - t only because the total is 1.0; at t =
                // 0.25 the alpha is 0.75.
                float currentAlpha = m_totalTime - m_currentTime / m_totalTime;
                CenterSprite.alpha = currentAlpha;
            }
            else
            {
                // Updating stops before Hide, so the panel is not hidden again on later frames.
                m_update = false;
                Hide();
            }
        }

        public override void Hide()
        {
            SetPanelActive(false);
        }
    }
}
