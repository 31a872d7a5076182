/*
 * Spawns a configured particle prefab as a child after a delay, and can slide it in a straight
 * line to a target before removing it. Play stores the effect ID and schedules DelayPlay.
 * DelayPlay creates the particle system once, plays it, and starts the motion when Move has set a
 * target and a speed. StopMove fires when the travel time ends and destroys the particles,
 * resetting all state. Calling Play with a different ID first tears down the current effect.
 */
using UnityEngine;

using Config;
using Common;

namespace Logic
{
    /// <summary>
    /// 特效类
    /// </summary>
    public class Effect : MonoBehaviour
    {
        /// <summary>
        /// 0 means no effect is loaded.
        /// </summary>
        private uint                m_effectID;
        private ParticleSystem      m_particleSystem;

        private Vector3             m_startPos = new Vector3();
        private Vector3             m_targetPos = new Vector3();
        private Transform           m_transform;
        private float               m_moveSpeed = 0.0f;
        private float               m_totalTime = 0.0f;
        private float               m_currentTime = 0.0f;
        /// <summary>
        /// Set by DelayPlay; Update moves the particles only while it is true.
        /// </summary>
        private bool                m_startMove = false;

        /// <summary>
        /// 播放
        /// </summary>
        /// <param name="effectID"></param>
        /// <param name="delayTime"></param>
        public void Play(uint effectID, float delayTime)
        {
            // 销毁已存在的特效
            if (m_effectID != 0 && m_effectID != effectID)
            {
                // A different ID cancels the pending stop and destroys the old particles. The same
                // ID keeps the existing system for reuse.
                CancelInvoke("StopMove");
                DestroyParticleSystem();
            }
            m_effectID = effectID;

            InvokeRepeating("DelayPlay", delayTime, 0.0f);
        }

        public void Stop()
        {
            if (m_particleSystem != null)
            {
                m_particleSystem.Stop();
            }
        }

        /// <summary>
        /// 移动
        /// </summary>
        /// <param name="targetPos"></param>
        /// <param name="moveSpeed"></param>
        public void Move(Vector3 targetPos, float moveSpeed)
        {
            // Only stores the values; they take effect when DelayPlay runs, so Move must be called
            // before the delay ends.
            m_targetPos = targetPos;
            m_moveSpeed = moveSpeed;
        }

        void Update()
        {
            if (!m_startMove)
            {
                return;
            }

            // Lerps by the elapsed fraction. Example: with a total of 2 s, t is 0.25 at 0.5 s.
            // Updates stop once the total time is reached.
            m_currentTime += Time.deltaTime;
            if (m_currentTime < m_totalTime)
            {
                float t = m_currentTime / m_totalTime;
                m_transform.position = Vector3.Lerp(m_startPos, m_targetPos, t);
            }
        }

        private void DelayPlay()
        {
            CancelInvoke("DelayPlay");

            if (m_particleSystem == null)
            {
                // Created lazily, so repeated plays of the same ID reuse one system.
                m_particleSystem = CreateParticleSystem(m_effectID);
            }

            if(m_particleSystem != null)
            {   
                m_particleSystem.Play();

                // 设置移动
                if (m_targetPos != Vector3.zero && m_moveSpeed != 0.0f)
                {
                    m_transform = m_particleSystem.gameObject.transform;
                    m_startPos = m_transform.position;
                    float distance = Vector3.Magnitude(m_startPos - m_targetPos);

                    m_currentTime = 0.0f;
                    // Travel time is distance over speed; for example, 10 units at 5 per second
                    // take 2 s.
                    m_totalTime = distance / m_moveSpeed;

                    // 粒子系统还没有时间到达对象就已播放完，所以这里需要手动停止
                    InvokeRepeating("StopMove", m_totalTime, 0.0f);

                    m_startMove = true;
                }
            }
        }

        /// <summary>
        /// 创建粒子效果
        /// </summary>
        /// <param name="effectID"></param>
        /// <returns></returns>
        private ParticleSystem CreateParticleSystem(uint effectID)
        {
            EffectInfo effectInfo = Singleton<ConfigManager>.Instance.EffectConfig.GetInfo(effectID);
            GameObject effectPrefab = ResourcesManager.LoadPrefab(effectInfo.Prefab);
            // A missing prefab returns null, and DelayPlay then plays nothing.
            if (effectPrefab == null)
            {
                return null;
            }

            GameObject effectObject = Instantiate(effectPrefab) as GameObject;
            Transform effectTransform = effectObject.transform;
            effectTransform.parent = transform;
            effectTransform.localPosition = effectPrefab.transform.localPosition;
            effectTransform.localRotation = effectPrefab.transform.localRotation;
            effectTransform.localScale = effectObject.transform.localScale;

            // Only a ParticleSystem on the prefab's root object is picked up.
            ParticleSystem particleSystem = effectObject.GetComponent<ParticleSystem>();

            return particleSystem;
        }

        /// <summary>
        /// 销毁粒子效果
        /// </summary>
        private void DestroyParticleSystem()
        {
            if (m_particleSystem != null)
            {
                m_particleSystem.Stop();
                // Destroyed immediately, and every field is then reset, so the next Play starts
                // fresh.
                DestroyImmediate(m_particleSystem.gameObject);
                m_particleSystem = null;
            }

            m_effectID = 0;
            m_transform = null;
            m_startPos = Vector3.zero;
            m_targetPos = Vector3.zero;
            m_moveSpeed = 0.0f;

            m_totalTime = 0.0f;
            m_currentTime = 0.0f;
            m_startMove = false;
        }

        /// <summary>
        /// 停止移动
        /// </summary>
        private void StopMove()
        {
            // Removes the particles at the end of the travel; the GameObject holding this
            // component stays.
            CancelInvoke("StopMove");
            DestroyParticleSystem();
        }
    }
}
