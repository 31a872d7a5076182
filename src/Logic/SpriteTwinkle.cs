/*
 * Makes a tk2d sprite pulse between two configured colours. Create loads the colours, speed and
 * period, SetEnabled saves or restores the sprite's own colour, and Update blends the colours
 * while enabled.
 */
using UnityEngine;

namespace Logic
{
    //金灿灿效果
    public class SpriteTwinkle : MonoBehaviour
    {
        public tk2dSprite m_sprite;

        private bool m_isEnabled;
        private float m_speed;
        private Color m_defaultColor;
        private Color m_colorStart;
        private Color m_colorEnd;
        private float m_time = 1f;

        private void Start()
        {

        }

        public void Create()
        {
            var info = Common.Singleton<Config.ConfigManager>.Instance.SpriteTwinkleConfig.GetInfo();
            m_colorStart = new Color((float)info.startR, (float)info.startG, (float)info.startB, (float)info.startA);
            m_colorEnd = new Color((float)info.endR, (float)info.endG, (float)info.endB, (float)info.endA);
            m_speed = info.speed;
            m_time = (float)info.time;
        }

        private void Update()
        {
            if (m_isEnabled)
            {
                // PingPong climbs from 0 to m_time and back, so rate runs 0 to 1 to 0; with speed
                // 2, period 1 and Time.time 0.75 it gives PingPong(1.5, 1) = 0.5.
                float rate = Mathf.PingPong(m_speed * Time.time, m_time) / m_time;
                m_sprite.color = Color.Lerp(m_colorStart, m_colorEnd, rate);
            }
        }

        public void SetEnabled(bool enabled)
        {
            // Ignoring repeat calls keeps a second enable from saving a blended colour as the
            // default to restore.
            if (enabled == m_isEnabled)
            {
                return;
            }

            if (enabled)
            {
                m_defaultColor = m_sprite.color;
            }
            else
            {
                m_sprite.color = m_defaultColor;
            }

            m_isEnabled = enabled;
        }
    }
}
