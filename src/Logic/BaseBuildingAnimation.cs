/*
 * Plays or stops a building's legacy Animation component, and enabling it while a clip is already
 * playing leaves that clip running instead of restarting it.
 */
namespace Logic
{
    using UnityEngine;

    public class BaseBuildingAnimation : MonoBehaviour
    {
        [Range(0.1f, 1.0f)]
        public float m_speed = 1.0f;
        public Animation m_animation;
        void Start()
        {

        }

        public void SetEnabled(bool enabled)
        {
            if (enabled)
            {
                if (!m_animation.isPlaying)
                {
                    m_animation.Play();
                }
                
            }
            else
            {
                m_animation.Stop();
            }
        }
    }
}
