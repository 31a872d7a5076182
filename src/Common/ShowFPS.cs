/*
 * Shows a frames-per-second label in the top-left corner while it is enabled. Update counts
 * frames, and once more than m_updateInterval seconds of real time have passed it divides the
 * count by the elapsed time. OnGUI draws the latest value.
 */
using UnityEngine;

namespace Common
{
    public class ShowFPS : Singleton<ShowFPS>
    {
        public float m_updateInterval = 0.5f;

        private float m_lastInterval;
        private int m_frames = 0;
        private float m_fps;

        private bool m_show = false;

        /// <summary>
        /// Restarts the counting window so that time spent hidden is not averaged in.
        /// </summary>
        public void SetVisible(bool visible)
        {
            m_lastInterval = Time.realtimeSinceStartup;
            m_frames = 0;
            m_show = visible;
        }

        void OnGUI()
        {
            if (m_show)
            {
                GUI.Label(new Rect(0, 0, 200, 200), "FPS:" + m_fps.ToString("f2"));
            }
        }

        void Update()
        {
            if (!m_show)
            {
                return;
            }

            ++m_frames;

            if (Time.realtimeSinceStartup > m_lastInterval + m_updateInterval)
            {
                // Example: 30 frames over 0.5 s of real time gives 60.00.
                m_fps = m_frames / (Time.realtimeSinceStartup - m_lastInterval);
                m_frames = 0;
                m_lastInterval = Time.realtimeSinceStartup;
            }
        }
    }
}
