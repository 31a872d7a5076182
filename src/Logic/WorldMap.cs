/*
 * Keeps the world map's size settings and the cell the view is centred on, and drives refreshes of
 * the map around it. Init caches map, cell and load-area sizes from config and then moves the
 * camera to the role's stored coordinate, so Init must run before ValidCoord or Positioning. When
 * CheckCellChange sees a new cell, it updates the role cache and the main UI, schedules a timer
 * that asks the server for map data around that cell, and shows the radar popup. RefreshByData
 * starts the same timer and popup without changing the cell. Building state refreshes are passed
 * on only while the world scene is active.
 */
using UnityEngine;

using DataCenter;
using Network;
using Scene;
using Config;
using Logic;
using UILogic;
using Common;
using Data;

namespace Logic
{
    /// <summary>
    /// 世界加载地图管理
    /// </summary>
    public class WorldMap : Singleton<WorldMap>
    {
        private WorldCameraController m_cameraController;

        //地图大小
        private uint m_mapSizeX;
        private uint m_mapSizeY;
        //格子大小
        private uint m_cellSizeX;
        private uint m_cellSizeY;
        //一次加载半径
        private uint m_areaHalfSizeX;
        private uint m_areaHalfSizeY;

        //刷新时间
        private float m_refurbishTime;

        //向服务器发送的世界坐标
		private uint m_coordX, m_coordY;

        public static uint GetCellID(uint coordX, uint coordY)
        {
            return MapDataManager.Instance.GetCellID((int)coordX,(int)coordY);
        }

        /// <summary>
        /// 初始化世界地图
        /// </summary>
        public void Init(WorldCameraController cameraController)
        {
            m_cameraController = cameraController;

            MapConfig mapConfig = ConfigManager.Instance.MapConfig;
            m_mapSizeX = mapConfig.SizeX;
            m_mapSizeY = mapConfig.SizeY;

            WorldMapInfo worldMapInfo = ConfigManager.Instance.WorldMapConfig.GetInfo();
            m_cellSizeX = worldMapInfo.cellSizeX;
            m_cellSizeY = worldMapInfo.cellSizeY;
            // Integer division: an area 11 cells wide gives a half size of 5.
            m_areaHalfSizeX = worldMapInfo.areaCellCountX / 2;
            m_areaHalfSizeY = worldMapInfo.areaCellCountY / 2;
            m_refurbishTime = (float)worldMapInfo.refurbishTime;

            // Needs m_cameraController, which is assigned above, because Positioning moves the
            // camera.
            Positioning(RoleBaseData.Instance.CurrentCoordX, RoleBaseData.Instance.CurrentCoordY);
        }

        public bool ValidCoord(int coordX,int coordY)
        {
            // Valid range is 0 to size minus 1 on each axis; negative values fail the first test.
            if(coordX >= 0 && coordX <((int) m_mapSizeX)
                && coordY >= 0 && coordY <((int) m_mapSizeY))
                return true;
            return false;
        }

        /// <summary>
        /// 将地图跳动到某个定位
        /// </summary>
        public void Positioning(uint coordX, uint coordY)
        {
            uint cellID = GetCellID(coordX, coordY);
            // Highlights the building at the target cell before the camera moves to it.
            WorldBuildingManager.Instance.BuildingTwinkle(cellID);

            Vector3 pos = (Vector3)MapDataManager.Instance.CalcCellPos((int)coordX, (int)coordY);
            m_cameraController.SetLookAtPoint(pos);
        }

        public void CheckCellChange(Vector3 position)
        {
        }

        /// <summary>
        /// 检查格子变化
        /// </summary>
        public void CheckCellChange(uint coordX,uint coordY)
        {
            // m_coordX and m_coordY start at 0, so a first call with (0,0) counts as no change and
            // triggers nothing.
            if (coordX != m_coordX || coordY != m_coordY)
            {
                m_coordX = coordX;
                m_coordY = coordY;

                //更新缓存
                RoleBaseData.Instance.CurrentCoordX = coordX;
                RoleBaseData.Instance.CurrentCoordY = coordY;

                UIManager.Instance.MainUI.SetLookAtAreaCoord(coordX, coordY);

                //刷新通过定时器呼出
                TimerManager.Instance.CreateTimer(RefurbishByDynamicData, m_refurbishTime, 0);

                //棒状图雷达延迟显示
                PopupManager.Instance.ShowPopup(PopupType.RadarScan);
            }
        }

        /// <summary>
        /// 建筑刷新，采用静态地图数据
        /// 主要用于移动
        /// </summary>
        private void RefurbishByStaticData()
        {
            uint minx = 0;
            // Compares before subtracting, because these values are unsigned and would wrap around
            // below zero.
            if (m_coordX >= m_areaHalfSizeX)
                minx = m_coordX - m_areaHalfSizeX;
            uint maxx = m_mapSizeX;
            // Upper bound is clamped to the map size: with map size 102, coordinate 100 and half
            // size 5, 105 is not below 102, so maxx becomes 102.
            if (m_coordX + m_areaHalfSizeX < m_mapSizeX)
                maxx = m_coordX + m_areaHalfSizeX;

            uint miny = 0;
            if (m_coordY >= m_areaHalfSizeY)
                miny = m_coordY - m_areaHalfSizeY;
            uint maxy = m_mapSizeY;
            if (m_coordY + m_areaHalfSizeY < m_mapSizeY)
                maxy = m_coordY + m_areaHalfSizeY;

            Vector2 minv = new Vector2(minx, miny);
            Vector2 maxv = new Vector2(maxx, maxy);
            // The window is passed as floats, from the low corner to the high corner of the loaded
            // area.
            WorldBuildingManager.Instance.RefurbishByStaticData(minv,maxv);
        }

        /// <summary>
        /// 采用动态地图数据
        /// 通常需要回到本城用
        /// </summary>
        private void RefurbishByDynamicData(int deltaSeconds)
        {
			// Asks the server for map data around the current centre cell.
			NetworkClient.Instance.SendMsgLookMap (m_coordX, m_coordY);
        }

        /// <summary>
        /// 根据建筑ID，刷新状态（显示，闪光等等）
        /// </summary>
        public void RefurbishBuildingState(uint cellID)
        {
            // Outside the world scene the request is dropped, so buildings are not touched.
            if (Scene.SceneManager.Instance.CurrSceneType == SceneType.World)
            {
                WorldBuildingManager.Instance.RefurbishBuildingState(cellID);
            }
        }

        public void RefurbishBuildingState(uint coordX,uint coordY)
        {
            //根据坐标取得建筑ID，刷新状态
            uint cellID = GetCellID(coordX, coordY);
            RefurbishBuildingState(cellID);
        }

        public void RefreshByData()
        {
            // Runs the same refresh as a cell change but keeps the current centre and cached
            // coordinates.
            TimerManager.Instance.CreateTimer(RefurbishByDynamicData, m_refurbishTime, 0);

            PopupManager.Instance.ShowPopup(PopupType.RadarScan);
        }
    }
}
