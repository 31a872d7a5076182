/*
 * Shakes the fight camera for a configured time after a delay. DelayShake schedules Shake by name.
 * Shake records the camera's resting position and arms the timer. Update then moves the camera by
 * random offsets at the configured rate, shrinking them as the time runs out. Init must run first,
 * since Shake and Update rely on the camera transform and the shake info it loads.
 */
using UnityEngine;

namespace Logic
{
    //屏幕震动
    public class ScreenShake : Common.Singleton<ScreenShake>
    {
        private Transform m_cameraTransform;            //相机transform
        private Config.ScreenShakeInfo m_info;
        private float m_shakeTime;                      //震动持续时间
        private bool m_isEnabled;
        private float m_frameTime;                      //当前帧时间
        private Vector3 m_cameraOriginPos = Vector3.zero;

        public void Init()
        {
            InitScreenShake();
        }

        private void InitScreenShake()
        {
            var camera = Common.Singleton<FightCameraController>.Instance.GetMainCamera();
            m_cameraTransform = camera.transform;

            m_info = Common.Singleton<Config.ConfigManager>.Instance.ScreenShakeConfig.GetInfo();
        }

        private void Update()
        {
            if (!m_isEnabled)
            {
                return;
            }

            m_shakeTime -= Time.deltaTime;
            if (m_shakeTime > 0f)
            {
                m_frameTime += Time.deltaTime;
                // A new offset is applied at most shakeRate times per second; with a rate of 20,
                // one is chosen each time more than 0.05 s has built up.
                if (m_frameTime > 1d / m_info.shakeRate)
                {
                    m_frameTime = 0f;
                    // rate falls from 1 to 0 over the shake: with shakeTime 0.5 and 0.25 s left,
                    // each axis offset is drawn from half the configured range. Offsets are never
                    // negative.
                    float rate = m_shakeTime / (float)m_info.shakeTime;
                    //计算抖动范围
                    float x = Random.Range(0f, (float)m_info.shakeRange * rate);
                    float y = Random.Range(0f, (float)m_info.shakeRange * rate);
                    float z = Random.Range(0f, (float)m_info.shakeRange * rate);
                    //开始镜头震动
                    m_cameraTransform.position = new Vector3(m_cameraOriginPos.x + x, m_cameraOriginPos.y + y, m_cameraOriginPos.z + z);
                }
            }
            else
            {
                m_shakeTime = 0f;
                m_frameTime = 0f;
                m_isEnabled = false;
            }
        }

        //最后一个子弹击中目标时延迟震动时间
        public void DelayShake(float delayTime)
        {
            InvokeRepeating("Shake", delayTime, 0f);
        }

        private void Shake()
        {
            CancelInvoke("Shake");
            // The resting position is captured only while the field still holds zero, so later
            // shakes reuse the first captured position as their origin.
            if (m_cameraOriginPos == Vector3.zero)
            {
                m_cameraOriginPos = m_cameraTransform.position;
            }
            m_shakeTime = (float)m_info.shakeTime;
            m_frameTime = 0f;
            m_isEnabled = true;         //开始震动
        }
    }
}
