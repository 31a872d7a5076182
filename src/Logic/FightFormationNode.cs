/*
 * Fixed point on the stage that effects and rockets aim at, and that can slide in a straight line.
 * PlayEffect creates a new child holding an Effect for every call. SetOffset picks a random jitter
 * that StartMove adds to both ends of a move. Update then lerps the node from start to target over
 * distance/speed seconds.
 */
using UnityEngine;

namespace Logic
{
    /// <summary>
    /// 战斗布阵节点
    /// </summary>
    public class FightFormationNode : MonoBehaviour
    {
        private bool                m_isMove;
        private float               m_totalTime;
        private float               m_currentTime;
        private Vector3             m_offset = new Vector3();
        private Vector3             m_startPos = new Vector3();
        private Vector3             m_targetPos = new Vector3();

        /// <summary>
        /// 返回变换组件
        /// </summary>
        /// <returns></returns>
        public Transform GetTransform()
        {
            return transform;
        }

        /// <summary>
        /// 播放特效
        /// </summary>
        /// <param name="effectID"></param>
        /// <param name="delayTime"></param>
        public void PlayEffect(uint effectID, float delayTime)
        {
            // A fresh child Effect is made for each call; none is reused.
            Effect effect = CreateEffect(effectID);
            effect.Play(effectID, delayTime);
        }

        /// <summary>
        /// 创建特效
        /// </summary>
        /// <param name="effectID"></param>
        /// <returns></returns>
        private Effect CreateEffect(uint effectID)
        {
            GameObject effectObject = new GameObject();
            effectObject.name = "Effect";
            Transform effectTransform = effectObject.transform;
            effectTransform.parent = GetTransform();
            effectTransform.localPosition = Vector3.zero;
            effectTransform.localRotation = Quaternion.identity;
            effectTransform.localScale = Vector3.one;
            Effect effect = effectObject.AddComponent<Effect>();

            return effect;
        }

        /// <summary>
        /// 设置偏移量
        /// </summary>
        /// <param name="offsetDistance"></param>
        public void SetOffset(float offsetDistance)
        {
            float distance = offsetDistance / 2.0f;
            // Draws one random value in [-offsetDistance/2, offsetDistance/2] and adds it to both
            // x and z, for a diagonal shift. Example: offsetDistance 2 with a draw of 0.3 at
            // (5,0,5) stores (5.3,0,5.3).
            float randomDis = Random.Range(-distance, distance);
            Vector3 position = transform.position;
            m_offset = new Vector3(position.x + randomDis, position.y, position.z + randomDis);
        }

        /// <summary>
        /// 开始移动
        /// </summary>
        public void StartMove(Vector3 startPos, Vector3 targetPos, float moveSpeed)
        {
            m_isMove = true;

            // The stored offset is added to both ends, so SetOffset must be called first;
            // otherwise it is zero.
            m_startPos = startPos + m_offset;
            m_targetPos = targetPos + m_offset;

            float distance = Vector3.Magnitude(m_startPos - m_targetPos);

            m_currentTime = 0.0f;
            // Example: 6 units at a speed of 3 give 2 s.
            m_totalTime = distance / moveSpeed;

            // Jumps to the start right away, before the first Update.
            transform.position = m_startPos;
        }

        private void UpdateMove()
        {
            m_currentTime += Time.deltaTime;
            if (m_currentTime < m_totalTime)
            {
                float t = m_currentTime / m_totalTime;
                transform.position = Vector3.Lerp(m_startPos, m_targetPos, t);
            }
            else
            {
                // Movement ends once the elapsed time reaches the total.
                m_isMove = false;
            }
        }
        
        void Update()
        {
            if (m_isMove)
            {
                UpdateMove();
            }
        }
    }
}
