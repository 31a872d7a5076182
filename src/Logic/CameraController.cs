/*
 * Moves a camera on a fixed viewing direction around a look-at point. The camera sits at lookAt +
 * offset + direction * distance. Create sets the pitch and yaw and stores the config, so it must
 * run before Move, Zoom or SetLookAtPoint, which read that config and transform. Move shifts the
 * look-at point inside the configured area. Zoom changes and clamps the distance and rescales the
 * follow-target UI to match.
 */
using UnityEngine;

using Config;

namespace Logic
{
    /// <summary>
    /// 摄像机控制器类
    /// </summary>
    public class CameraController : MonoBehaviour
    {
        /// <summary>
        /// Config holding the angles, the distance limits, the area bounds and the zoom speed.
        /// </summary>
        protected CameraControllerInfo  kg;
        protected Transform             m_transform;            //  相机本身的变换
        protected float                 m_distance = 0.0f;              //  当前距离,允许有小数存在
        protected Vector3               m_lookAtOffset = new Vector3();     //  原点偏移
        protected Vector3               m_lookAtPoint = new Vector3();      //  焦点(注视点)
        /// <summary>
        /// Unit vector from the look-at point back towards the camera.
        /// </summary>
        protected Vector3               m_direction = new Vector3();        //  镜头方向

        /// <summary>
        /// Reference resolution that SetMoveScale compares the screen against.
        /// </summary>
        private float width = 1280;                         //  以宽为准做屏幕适配
        private float height = 768;                         //  以宽为准做屏幕适配
        private float scale = 1;                            

        /// <summary>
        /// 根据屏幕大小适配
        /// </summary>
        private void SetMoveScale()
        {
            //根据设备不同适配的速率也在这里设定
            float screenWidth = Screen.width;
            float screenHeight = Screen.height;
            //保持比例
            float wScale = screenWidth / width * 1;
            float hScale = screenHeight / height * 1;
            //适配的缩放
            float resultScale = wScale * hScale;
            // Geometric mean of the two ratios. Example: at 1920x1080, wScale is 1.5 and hScale is
            // 1.40625; their product is about 2.109, and its square root is about 1.452.
            scale = Mathf.Sqrt(resultScale);
        }

        /// <summary>
        /// 用配置初始化
        /// </summary>
        /// <param name="info"></param>
        /// <param name="cameraTransform"></param>
        public virtual void Create(CameraControllerInfo info, Transform cameraTransform)
        {
            //初始化摄像机角度
            Quaternion quat = new Quaternion();
            // Pitch on X, yaw on Y, no roll.
            quat.eulerAngles = new Vector3((float)info.defPitchAngle, (float)info.yawAngle, 0.0f);

            Vector3 dir = new Vector3(0, 0, -1);
            // Rotating -Z by the camera's rotation gives the direction opposite to its view, so
            // the camera ends up behind the look-at point.
            dir = quat * dir;
            dir.Normalize();
            cameraTransform.rotation = quat;

            kg = info;
            m_transform = cameraTransform;
            m_lookAtOffset = new Vector3((float)info.lookAtOffsetX, (float)info.lookAtOffsetY, (float)info.lookAtOffsetZ);
            m_direction = dir;
            m_distance = (float)info.defDistance;
            // m_lookAtPoint starts at zero, so this call skips the area clamp and only places the
            // camera.
            SetLookAtPoint(Vector3.zero);

            //计算移动的速度
            SetMoveScale();

            // At the default distance the follow-target UI has unit scale.
            FollowTargetUIRoot.SetScale(Vector3.one);
        }

        /// <summary>
        /// 让摄像机移动
        /// </summary>
        /// <param name="offset">移动量</param> 
        public virtual void Move(Vector3 offset)
        {
            Vector3 whereTo = m_lookAtPoint + offset;
            SetLookAtPoint(whereTo);
        }

        /// <summary>
        /// 让摄像机缩放
        /// </summary>
        /// <param name="zoomValue">缩放值</param>
        public virtual void Zoom(float zoomValue)
        {
            // A zoomSpeed of 0 turns zooming off.
            if (kg.zoomSpeed == 0) return;

            // Example: distance 20, zoomValue 1, zoomSpeed 10 and deltaTime 0.02 give 20.2, which
            // is then clamped to [minDistance, maxDistance].
            float new_distance = m_distance + zoomValue * (float)kg.zoomSpeed * Time.deltaTime;
            if (new_distance == m_distance) return;

            float max = (float)kg.maxDistance;
            float min = (float)kg.minDistance;
            if (new_distance > max) new_distance = max;
            if (new_distance < min) new_distance = min;

            m_transform.position = m_lookAtPoint + m_lookAtOffset + m_direction * new_distance;
            m_distance = new_distance;

            // The UI scales inversely with distance. Example: defDistance 20 at distance 25 gives
            // 0.8.
            FollowTargetUIRoot.SetScale(Vector3.one * ((float)kg.defDistance / m_distance));
        }

        /// <summary>
        /// 设置摄像机目前注视的焦点
        /// </summary>
        /// <param name="lookAtPoint">锁定点</param>
        public virtual void SetLookAtPoint(Vector3 lookAtPoint)
        {
            // Clamps only when the point changes: x to [areaLeft, areaRight] and z to [areaBottom,
            // areaTop]. Y is left as it is.
            if (lookAtPoint != m_lookAtPoint)
            {
                //  是否拖到边界了
                if (lookAtPoint.x < (float)kg.areaLeft) lookAtPoint.x = (float)kg.areaLeft;
                if (lookAtPoint.x > (float)kg.areaRight) lookAtPoint.x = (float)kg.areaRight;

                if (lookAtPoint.z < (float)kg.areaBottom) lookAtPoint.z = (float)kg.areaBottom;
                if (lookAtPoint.z > (float)kg.areaTop) lookAtPoint.z = (float)kg.areaTop;
            }
            // Uses the current m_distance, so the camera keeps the last zoom.
            m_transform.position = lookAtPoint + m_lookAtOffset + m_direction * m_distance;
            m_lookAtPoint = lookAtPoint;
        }
    }
}
