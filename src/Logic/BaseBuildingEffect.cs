/*
 * Starts or stops a building's particle system, so BaseBuilding can switch the effect along with
 * the animation for states 2 and 3.
 */
namespace Logic
{
    using UnityEngine;

    public class BaseBuildingEffect : MonoBehaviour
    {
        public ParticleSystem m_particleSystem;
        void Start()
        {

        }

        public void SetEnabled(bool enabled)
        {
            if (enabled)
            {
                m_particleSystem.Play();
            }
            else
            {
                m_particleSystem.Stop();
            }
        }
    }
}
