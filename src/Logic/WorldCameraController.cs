using UnityEngine;

using Common;
using Config;

namespace Logic
{
    /// <summary>
    /// 世界地图摄像机控制器: the world map lies on the XY plane (rows run down -Y, see
    /// MapDataManager.CalcCellPos), so the camera looks straight at it (+Z) from in front of it
    /// and only slides over the map inside the configured area. Whenever the looked-at
    /// point moves, the map layers load around it (MapAreaManager) and the world map follows the
    /// looked-at cell (WorldMap).
    /// </summary>
    public class WorldCameraController : CameraController
    {
        /// <summary>
        /// How far in front of the map (z = 0) the camera stands.
        /// </summary>
        private const float CameraDistance = 2000.0f;

        private WorldSceneCameraInfo m_worldInfo;

        /// <summary>
        /// 用配置初始化
        /// </summary>
        /// <param name="info"></param>
        /// <param name="cameraTransform"></param>
        public void Create(WorldSceneCameraInfo info, Transform cameraTransform)
        {
            m_worldInfo = info;
            m_transform = cameraTransform;
            // The scene before may have turned the camera or left it on the map plane.
            m_transform.rotation = Quaternion.identity;
            m_transform.position = new Vector3(cameraTransform.position.x, cameraTransform.position.y, -CameraDistance);
            m_lookAtPoint = ClampToArea(new Vector3(cameraTransform.position.x, cameraTransform.position.y, 0.0f));
            // Only placed here: the map layers and WorldMap are made after the camera, and
            // WorldMap.Init positions it on the role's cell.
            PlaceCamera();
        }

        /// <summary>
        /// 让摄像机移动
        /// </summary>
        /// <param name="offset">移动量</param>
        public override void Move(Vector3 offset)
        {
            SetLookAtPoint(m_lookAtPoint + offset);
        }

        /// <summary>
        /// The world map has no zoom.
        /// </summary>
        public override void Zoom(float zoomValue)
        {
        }

        /// <summary>
        /// 设置摄像机目前注视的焦点
        /// </summary>
        /// <param name="lookAtPoint">锁定点</param>
        public override void SetLookAtPoint(Vector3 lookAtPoint)
        {
            m_lookAtPoint = ClampToArea(lookAtPoint);
            PlaceCamera();

            // 加载焦点附近的地图
            Singleton<MapAreaManager>.Instance.ViewPosition(new Vector2(m_lookAtPoint.x, m_lookAtPoint.y));

            int coordX;
            int coordY;
            Singleton<MapDataManager>.Instance.GetPosCoord(m_lookAtPoint.x, m_lookAtPoint.y, out coordX, out coordY);
            if (Singleton<WorldMap>.Instance.ValidCoord(coordX, coordY))
            {
                Singleton<WorldMap>.Instance.CheckCellChange((uint)coordX, (uint)coordY);
            }
        }

        private Vector3 ClampToArea(Vector3 point)
        {
            float left = Mathf.Min((float)m_worldInfo.areaLeft, (float)m_worldInfo.areaRight);
            float right = Mathf.Max((float)m_worldInfo.areaLeft, (float)m_worldInfo.areaRight);
            float bottom = Mathf.Min((float)m_worldInfo.areaBottom, (float)m_worldInfo.areaTop);
            float top = Mathf.Max((float)m_worldInfo.areaBottom, (float)m_worldInfo.areaTop);

            point.x = Mathf.Clamp(point.x, left, right);
            point.y = Mathf.Clamp(point.y, bottom, top);
            point.z = 0.0f;
            return point;
        }

        private void PlaceCamera()
        {
            // The camera keeps its own distance from the map plane.
            m_transform.position = new Vector3(m_lookAtPoint.x, m_lookAtPoint.y, m_transform.position.z);
        }
    }
}
