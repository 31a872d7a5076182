/*
 * Gives static access to the scene's particle effect. Awake records this object and its first
 * child ParticleSystem. SetVisible toggles the object, and SetEffectSpeed sets the playback speed.
 * Both must only be called after Awake has run.
 */
using UnityEngine;

using Common;

namespace Logic
{
    /// <summary>
    /// 战斗场景特效
    /// </summary>
    public class FightSceneEffect : MonoBehaviour
    {
        private static GameObject           ms_effectObject;
        private static ParticleSystem       ms_effect;

        void Awake()
        {
            ms_effectObject = gameObject;

            // GetComponentInChildren also searches this object itself.
            ms_effect = GetComponentInChildren<ParticleSystem>();
        }

        /// <summary>
        /// 设置是否可见
        /// </summary>
        /// <param name="visible"></param>
        public static void SetVisible(bool visible)
        {
            ms_effectObject.SetActive(visible);
        }

        /// <summary>
        /// 设置特效速度
        /// </summary>
        /// <param name="speed"></param>
        public static void SetEffectSpeed(float speed)
        {
            ms_effect.playbackSpeed = speed;
        }
    }
}
