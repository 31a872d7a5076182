/*
 * Plays a frame animation by stepping a UISprite through the names in m_array on a TimerManager
 * timer with interval m_interval. Start copies the names and, when m_autoPlay is set, calls
 * PlayAnimate. In Loop style the index wraps to the first frame. In any other style the timer is
 * killed and the sprite hidden after the last frame. OnDestroy kills the timer.
 */
using UnityEngine;
using System.Collections.Generic;
using Common;

namespace UILogic
{
    public class UIAnimateSprite : MonoBehaviour
    {
        public UISprite m_sprite;

        public float m_interval;

        //静态显示是的sprite名字
        public string[] m_array;

        public UIAnimatePlayStyle m_style = UIAnimatePlayStyle.Loop;

        public bool m_autoPlay = true;

        List<string> m_spriteNameList = new List<string>();

        private int m_index = 0;

        void Start()
        {
            Create();
        }

        void Create()
        {
            m_spriteNameList.Clear();

            for (int i = 0; i < m_array.Length; ++i)
            {
                m_spriteNameList.Add(m_array[i]);
            }
            // The sprite stays blank until the first timer tick sets a frame.
            m_sprite.spriteName = string.Empty;

            //启动动画
            if (m_autoPlay)
            {
                PlayAnimate(m_style);
            }

        }

        void UpdateAnimate(int deltaSeconds)
        {
            // Example with 3 names: on the tick where m_index is 3, Loop resets to 0 and shows the
            // first name; any other style kills the timer and hides the sprite, leaving the last
            // frame's name set.
            if (m_index >= m_spriteNameList.Count)
            {
                if (m_style == UIAnimatePlayStyle.Loop)
                {
                    m_index = 0;
                }
                else
                {
                    Singleton<Common.TimerManager>.Instance.KillTimer(UpdateAnimate);
                    BitUnity.SetActiveSelf(m_sprite.gameObject, false);
                    return;
                }
            }
            m_sprite.spriteName = m_spriteNameList[m_index];
            m_index++;
        }

        //播放动画
        public void PlayAnimate(UIAnimatePlayStyle style)
        {
            // Restarts from the first frame and re-shows the sprite, which a finished non-loop run
            // had hidden.
            m_index = 0;

            m_style = style;

            BitUnity.SetActiveSelf(m_sprite.gameObject, true);

            // The timer is created each time this is called; TimerManager replaces one already
            // running for this callback.
            Singleton<Common.TimerManager>.Instance.CreateTimer(UpdateAnimate, 0, m_interval);
        }

        void OnDestroy()
        {
            Singleton<Common.TimerManager>.Instance.KillTimer(UpdateAnimate);
        }

    }
}
