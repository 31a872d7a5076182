/*
 * Splits the world map into rectangular data areas of a configured width and height in cells, and
 * tracks which area the view is centred on. ViewCoord is the entry point: it records the view cell
 * and debounces a march-route request. Only when the cell leaves the current centre area plus a
 * buffer does it pick a new centre, compute the 3×3-area window around it, and tell the ground,
 * decorator and building managers to refresh. Base-area and watched-area requests go out only when
 * the cached centre in MapAreaData changes. Init must run first, since the area sizes used in
 * every division come from it.
 */
using UnityEngine;
using Common;
using System.Collections.Generic;

/// <summary>
/// Area record: Pos is its column and row counted in areas, and the two cell coordinates bound the
/// cells it covers, clamped to the map.
/// </summary>
public class MapDataArea
{
    public uint ID;
    public Coord Pos = new Coord();
    public Coord BeginCellCoord = new Coord();
    public Coord EndCellCoord = new Coord();
}

//ä¸çæ¾ãå¤çåºåãå¦ï¼å¢æ¶ãæ°å»ºå±ãç®ç¹éä¸­çé®é¢
public class MapAreaManager : Common.Singleton<MapAreaManager>
{
    /// <summary>
    /// Sentinel meaning no centre area yet; IsOutViewBuffer treats it as out of range, so the first
    /// ViewCoord reloads the window.
    /// </summary>
    static Coord UNREACHABLE_AREA = new Coord(-100, -100);  //è®¾ç½®ä¸å¯è¾¾ã¼æ ï¼å¼ºå¶ä¼å¯ä¸åæ°éååº

    bool m_IsInited = false;
    public bool IsInited()
    {
        return m_IsInited;
    }

    int m_RefreshGridHorCells;      //æ¹æ¢ç½æ ¼æ°ï¼ä¸ä¸ä¸¤å¤´ç¼å²3ç©æ¹æ ¼
    int m_RefreshGridVerticalCells; //æ¹æ¢ç½æ ¼æ°
    
    /// <summary>
    /// Extra cells around the centre area that the view may move into before a reload; Init
    /// replaces this default with configured values.
    /// </summary>
    Coord m_RefreshBuffer = new Coord(1, 1);    //ç¼å²ä¸ä¸ä¸¤å¤´æ¹æ¢å ç¨çç½æ ¼

    Coord m_CurViewCenterArea = new Coord(UNREACHABLE_AREA.X, UNREACHABLE_AREA.Y);    //å½åè§éä¸­å¿ããã

    Coord m_CurViewCell = new Coord(UNREACHABLE_AREA.X, UNREACHABLE_AREA.Y);    //å½åè§éä¸­å¿æ ¼åã(ç¨äºç¹ä¿®æ¹ã®æ¶åãæé£è¡æ¶éª)

    Coord m_BaseAreaTopLeft = new Coord();
    Coord m_BaseAreaBottomRight = new Coord();

    Coord m_MapSize = new Coord();          //å°å¾å¤§å°
    Coord m_MaxDataAreaCount = new Coord(); //å°å¾ä¸­æå¤§åºåæ°

    Coord m_TopLeftGrid;        //å·¦ä¸è§æ ¼å­ã¼æ 
    Coord m_BottomRightGrid;    //å³ä¸è§æ ¼å­ã¼æ 

    GameObject m_GridParent;

    bool m_IsShowGrid = false;  //æ¯å¦æ¾ç¤ºæ ¼å­
    //è§çå¯åºåæ°æ® ------åºåº ä¸ æµå±¿
    Dictionary<uint, MapDataArea> m_DataAreaDict = new Dictionary<uint, MapDataArea>();
    //å·æ°æé£è¡æ¶é´
    float m_RefreshMarchRouteTime = 0.5f;

    public void Init()
    {
        // Set first because GetBaseAreaData, called at the end of Init, returns early until this
        // is true.
        m_IsInited = true;

        Config.WorldMapInfo worldMapInfo = Common.Singleton<Config.ConfigManager>.Instance.WorldMapConfig.GetInfo();
        m_RefreshGridHorCells = worldMapInfo.refreshHorCells;
        m_RefreshGridVerticalCells = worldMapInfo.refreshVerticalCells;
        m_RefreshBuffer.X = worldMapInfo.refreshBufferWidth;
        m_RefreshBuffer.Y = worldMapInfo.refreshBufferHeight;
        //æå¤§åºåã¼æ 
        m_MapSize.X = Common.Singleton<MapDataManager>.Instance.MapCellCountX;
        m_MapSize.Y = Common.Singleton<MapDataManager>.Instance.MapCellCountY;
        // Area counts round up so a partial last area still exists; a map 1205 cells wide with
        // 20-cell areas gives 61 columns.
        m_MaxDataAreaCount.X = Mathf.CeilToInt(m_MapSize.X * 1.0f / m_RefreshGridHorCells);
        m_MaxDataAreaCount.Y = Mathf.CeilToInt(m_MapSize.Y * 1.0f / m_RefreshGridVerticalCells);

        //æ°æ®åºåè®¾ç½®
        for (int x = 0; x < m_MaxDataAreaCount.Y; x++)
        {
            for (int y = 0; y < m_MaxDataAreaCount.X; y++)
            {
                MapDataArea area = new MapDataArea();
                area.ID = Common.Singleton<MapDataManager>.Instance.GetCellID(y, x);
                area.Pos.X = y;
                area.Pos.Y = x;
                CalcAreaEdge(area);
                m_DataAreaDict[area.ID] = area;
            }
        }
        //å·æ°æé£è¡æ¶é´
        Config.WorldMapInfo worldMap = Common.Singleton<Config.ConfigManager>.Instance.WorldMapConfig.GetInfo();
        m_RefreshMarchRouteTime = (float)worldMap.refurbishTime;
        //æ»å¨è¯·æ±å¨æ°æ®
        ViewCoord((int)Common.Singleton<Data.RoleBaseData>.Instance.CurrentCoordX, (int)Common.Singleton<Data.RoleBaseData>.Instance.CurrentCoordY);
        //è¯·æ±å®¶å¬æ°æ®
        GetBaseAreaData();
        //è¯·æ±æé£è¡æ°æ®
        RequestMarchRouteData();
    }

    public void GetBaseAreaData()
    {
        if(!m_IsInited)
        {
            return;
        }

        Coord baseArea = GetCellArea((int)Common.Singleton<Data.RoleBaseData>.Instance.BaseCoordX, (int)Common.Singleton<Data.RoleBaseData>.Instance.BaseCoordY);
        //ç¼å­ã¼æ ä¸ä¸æ ·çè¯æ  è¯·æ±æ°æ®
        Coord cellArea = Common.Singleton<Data.MapAreaData>.Instance.BaseAreaCenter;
        // A request goes out only when no centre is cached yet or the base's area compares unequal
        // to it, so repeated calls for the same area send nothing.
        if (cellArea == null || baseArea != cellArea)
        {
            Common.Singleton<Data.MapAreaData>.Instance.BaseAreaCenter = baseArea;
            Common.Singleton<Network.NetworkClient>.Instance.SendMsgLookBaseMapArea();
        }
    }
    //è¯·æ±è¯¥ã¯è§æè¾å°åºåæ°æ® (åºåº ä¸ æµå±¿)
    public void GetWatchAreaData()
    {
        Coord cellArea = Common.Singleton<Data.MapAreaData>.Instance.WatchedAreaCenter;
        if (cellArea == null || m_CurViewCenterArea != cellArea)
        {
            // The current centre object becomes the cache; ViewCoord and Reset only assign
            // m_CurViewCenterArea fresh values and never edit its fields, so the cache keeps the
            // old area.
            Common.Singleton<Data.MapAreaData>.Instance.WatchedAreaCenter = m_CurViewCenterArea;
            Common.Singleton<Network.NetworkClient>.Instance.SendMsgLookMap((uint)m_CurViewCell.X, (uint)m_CurViewCell.Y);
            //éé¨ç¹é²ç¹
            Common.Singleton<UILogic.PopupManager>.Instance.ShowPopup(UILogic.PopupType.RadarScan);
        }
    }

    //æ´æ°éè¾¾ä½ç½®åæ ã¼æ (å½è§éä¸­å¿ç´æ¥ä»ä¸è§éçä½ç½®å¤å®ããä¸æ¯ä»æ¹æ¢ç½æ ¼å¤å®)
    public void UpdateRadarPostion(int cellX, int cellY)
    {
        // Runs on every ViewCoord call, even inside the buffer, so the role's current coordinate
        // and the main UI label follow each cell move.
        if (m_CurViewCell.X != cellX || m_CurViewCell.Y != cellY)
        {
            m_CurViewCell.X = cellX;
            m_CurViewCell.Y = cellY;
            Common.Singleton<Data.RoleBaseData>.Instance.CurrentCoordX = (uint)cellX;
            Common.Singleton<Data.RoleBaseData>.Instance.CurrentCoordY = (uint)cellY;
            Common.Singleton<UILogic.UIManager>.Instance.MainUI.SetLookAtAreaCoord((uint)cellX, (uint)cellY);

            //åæ­¢è®¡æ¶å¨åæ¬¡å°è¯·æ±æé£è¡æ°æ®
            CancelInvoke("RequestMarchRouteData");
            //åéè¯·æ±æé£è¡è·¯çº¿æ°æ®ï¼åºåº Data.RoleBaseData.BaseCoordX BaseCoordY(ä¸æ¯ä¸éè§éä¸­å¿æ ¼åæ°æ¹å°±è¯·æ±æé£è¡æ°æ®æ¯å¦è¯·æ±å¤ªå¤é®é¢)
            Invoke("RequestMarchRouteData", m_RefreshMarchRouteTime);
            
        }
    }

    //è¯·æ±æé£è¡æ°æ®
    void RequestMarchRouteData()
    {
        // Cancelling here also drops a pending debounced call when this method runs directly, as
        // it does from Init.
        CancelInvoke("RequestMarchRouteData");
        Common.Singleton<Network.NetworkClient>.Instance.SendMsgLookMarchRoute((uint)m_CurViewCell.X, (uint)m_CurViewCell.Y);
    }

    //æ¯å¦å¨å¯æ¹æ¢åºåï¼éæ°å è½½æ°æ®ï¼
    bool IsOutViewBuffer(int cellX, int cellY)
    {
        if (m_CurViewCenterArea.X == UNREACHABLE_AREA.X &&
            m_CurViewCenterArea.Y == UNREACHABLE_AREA.Y)
        {
            return true;
        }

        // Only the centre area plus m_RefreshBuffer counts as inside, not the whole 3×3 window.
        // With 20-cell areas, centre column 2 (cells 40 to 59) and a buffer of 1, cells 39 to 60
        // stay put and 61 triggers a reload.
        Coord topLeftGrid = GetAreaTopLeftGrid(m_CurViewCenterArea);
        Coord bottomRightGrid = GetAreaBottomRightGrid(m_CurViewCenterArea);
        if (cellX >= topLeftGrid.X - m_RefreshBuffer.X && cellX <= bottomRightGrid.X + m_RefreshBuffer.X &&
           cellY >= topLeftGrid.Y - m_RefreshBuffer.Y && cellY <= bottomRightGrid.Y + m_RefreshBuffer.Y)
        {
            return false;
        }

        return true;
    }


    public void Reset()
    {
        // Returning to the sentinel makes the next ViewCoord reload the window, even for the same
        // cell.
        m_CurViewCenterArea = new Coord(-100, -100);
    }

    //è®¾ç½®æ¯å¦æ¾ç¤ºæ ¼å­
    public void SetGridVisible(bool isShow)
    {
        if (m_IsShowGrid == isShow)
        {
            return;
        }
        m_IsShowGrid = isShow;

        // Grid objects are built once, on first show, and later only toggled and moved. The parent
        // sits at the origin while CreateGrids places the children, so their world positions equal
        // their offsets from the parent.
        if (m_GridParent == null)
        {
            m_GridParent = new GameObject();
            m_GridParent.transform.parent = Common.Singleton<MapDecoratorManager>.Instance.gameObject.transform;//æ¾å°è£é¥ç©çä¸é¢
            m_GridParent.name = "MapGrids";
            m_GridParent.transform.rotation = Quaternion.identity;
            m_GridParent.transform.position = Vector3.zero;

            CreateGrids();
        }

        m_GridParent.SetActive(m_IsShowGrid);

        if (m_IsShowGrid)
        {
            PositionGrids();
        }
    }

    public void ViewPosition(Vector2 pos)
    {
        int coordX, coordY;
        Common.Singleton<MapDataManager>.Instance.GetPosCoord(pos.x, pos.y, out coordX, out coordY);
        ViewCoord(coordX, coordY);
    }
    //è®¾ç½®è§çä¸­å¿æ ¼å­
    public void ViewCoord(int coordX, int coordY)
    {
        //æ¯å¦å¨ç¼å²åº, ä¸æ¯ç´æ¥ä»ä¸è§éçä¸­å¿æ ¼åããã
        UpdateRadarPostion(coordX, coordY);
        //å è½½ç¼å­åå¤ç
        if (!IsOutViewBuffer(coordX, coordY))
        {
            return;
        }

        // Past this point the view has left the buffer, so the centre area and window are
        // recomputed.
        Coord centerArea = GetCellArea(coordX, coordY);
        m_CurViewCenterArea = centerArea;

        //è¯·æ±ä¸å¨è§éæ¹æ¢åºåçå®¶å¬ ä¸ æµå±¿æ°æ®(å°ä¸DataAreaæå°±ä¸åè¯·æ±)

        Coord topLeftGrid;
        Coord bottomRightGrid;
        GetRefreshGridsRect(centerArea, out topLeftGrid, out bottomRightGrid);//å¾å° æ¾ç¤ºçæ ¼å­ã¼æ 
        //å·¦ä¸è§æ ¼å­ã¼æ 
        m_TopLeftGrid = topLeftGrid;
        //å³ä¸è§æ ¼å­ã¼æ 
        m_BottomRightGrid = bottomRightGrid;

        // WatchAreaChange reads m_TopLeftGrid and m_BottomRightGrid, so they must be stored before
        // it runs.
        WatchAreaChange();

        // The ground and decorator managers get the unclamped window, which can reach EdgeRange
        // cells past the map's edges.
        Common.Singleton<MapGroundManager>.Instance.ViewPosition(topLeftGrid, bottomRightGrid);
        Common.Singleton<MapDecoratorManager>.Instance.ViewPosition(topLeftGrid, bottomRightGrid);
        Common.Singleton<Logic.WorldBuildingManager>.Instance.RefurbishByDynamicData();
        Common.Singleton<Logic.WorldBuildingManager>.Instance.RefurbishBuildingState();

        if (m_IsShowGrid)
        {
            if (m_GridParent == null)
            {
                SetGridVisible(m_IsShowGrid);
            }
            else
            {
                PositionGrids();
            }
        }
    }

    //è§éæ¹æ¢åºåååï¼å¢å å°å¾é®¸åºæ°æ®çè¯·æ±
    private void WatchAreaChange()
    {
        //é²æ­¢è¶åºå°å¾è¾¹ç
        Coord beginCoord = new Coord();
        // The building manager and the watched-area request get the window clamped into 0 to size
        // - 1; a top-left of (-5, -5) becomes (0, 0).
        beginCoord.X = Clamp(m_TopLeftGrid.X, 0, m_MapSize.X - 1);
        beginCoord.Y = Clamp(m_TopLeftGrid.Y, 0, m_MapSize.Y - 1);
        Coord priority = new Coord();
        //é²æ­¢è¶åºå°å¾è¾¹ç
        priority.X = Clamp(m_BottomRightGrid.X, 0, m_MapSize.X - 1);
        priority.Y = Clamp(m_BottomRightGrid.Y, 0, m_MapSize.Y - 1);

        Vector2 topLeft = new Vector2(beginCoord.X, beginCoord.Y);
        Vector2 bottomRight = new Vector2(priority.X, priority.Y);
        Common.Singleton<Logic.WorldBuildingManager>.Instance.RefurbishByStaticData(topLeft, bottomRight);

        //å®¶å¬ä¸æ¼æ æ°æ® è¯·æ±
        GetWatchAreaData();
    }

    public float GetZOrder(int coordX, int coordY, short offsetx, short offsety)
    {
        // The row comes from the Y offset within the window and the column from X, with three
        // sub-slots per cell so that an offset decoration sorts just before or after its cell.
        int rowIndex = coordX - m_TopLeftGrid.X;
        int colIndex = coordY - m_TopLeftGrid.Y;

        // Worked case with 20-cell areas: relative cell (2, 1) with a positive offsety gives row 3
        // and col 7, returning -((3 - 1) * 20 * 9 + 7) * 0.1 = -36.7; relative (0, 0) with no
        // offsets gives -0.1.
        int row = colIndex * 3 + 1;
        if (offsety < 0)
        {
            row++;
        }
        else if (offsety > 0)
        {
            row--;
        }

        int col = rowIndex * 3 + 1;
        if (offsetx < 0)
        {
            col--;
        }
        else if (offsetx > 0)
        {
            col++;
        }

        // A row spans the three-area-wide window with three sub-cells per cell, so rows never
        // overlap in ordering; a tenth per step keeps the depth well in front of the camera.
        return -((row - 1) * m_RefreshGridHorCells * 9 + col) * 0.1f;
    }

    private void CalcAreaEdge(MapDataArea area)
    {
        // Edges are clamped to the map, so a last partial area is shorter: on a 50-cell-wide map
        // with 20-cell areas, area 2 covers cells 40 to 49, not 40 to 59.
        area.BeginCellCoord.X = Clamp(m_RefreshGridHorCells * area.Pos.X, 0, m_MapSize.X - 1);
        area.BeginCellCoord.Y = Clamp(m_RefreshGridVerticalCells * area.Pos.Y, 0, m_MapSize.Y - 1);

        area.EndCellCoord.X = Clamp(area.BeginCellCoord.X + m_RefreshGridHorCells - 1, 0, m_MapSize.X - 1);
        area.EndCellCoord.Y = Clamp(area.BeginCellCoord.Y + m_RefreshGridVerticalCells - 1, 0, m_MapSize.Y - 1);
    }

    private int Clamp(int x, int min, int max)
    {
        if (x < min)
        {
            return min;
        }

        if (x > max)
        {
            return max;
        }
        return x;
    }

    //åå»ºæ ¼å­
    private void CreateGrids()
    {
        var info = Common.Singleton<Config.ConfigManager>.Instance.PrefabConfig.GetInfo();
        GameObject mapGridPrefab = Common.ResourcesManager.LoadPrefab(info.mapGridPrefab);
        // The block is three areas wide and three high, matching the 3×3 window, so one set of
        // grid objects covers the whole refreshed region.
        for (int iy = 0; iy < m_RefreshGridVerticalCells * 3 ; iy++)
        {
            for (int ix = 0; ix < m_RefreshGridHorCells * 3 ; ix++)
            {
                GameObject mapGrid = GameObject.Instantiate(mapGridPrefab) as GameObject;
                mapGrid.transform.rotation = Quaternion.identity;
                mapGrid.transform.parent = m_GridParent.transform;
                mapGrid.transform.position = Common.Singleton<MapDataManager>.Instance.CalcCellPos(ix, iy);
            }
        }
    }

    private void PositionGrids()
    {
        Coord topLeftGrid = new Coord();
        //é²æ­¢è¶åºå°å¾è¾¹ç
        topLeftGrid.X = m_TopLeftGrid.X <= 0 ? 0 : m_TopLeftGrid.X;
        topLeftGrid.Y = m_TopLeftGrid.Y <= 0 ? 0 : m_TopLeftGrid.Y;

        if (m_BottomRightGrid.X >= Common.Singleton<MapDataManager>.Instance.MapCellCountX)
        {
            topLeftGrid.X = Common.Singleton<MapDataManager>.Instance.MapCellCountX - m_RefreshGridHorCells * 3;
        }
        if (m_BottomRightGrid.Y >= Common.Singleton<MapDataManager>.Instance.MapCellCountY)
        {
            topLeftGrid.Y = Common.Singleton<MapDataManager>.Instance.MapCellCountY - m_RefreshGridVerticalCells * 3;
        }

        Vector2 girdPos = Common.Singleton<MapDataManager>.Instance.CalcCellPos(topLeftGrid.X, topLeftGrid.Y);
        // For an even top row this puts grid (0, 0), whose local position is (w/2, -h/2), exactly
        // on the top-left cell: the parent moves to that cell's centre minus the same half cell,
        // and +y is used because rows go downward.
        girdPos.x -= Common.Singleton<MapDataManager>.Instance.CellWidth / 2.0f;
        girdPos.y += Common.Singleton<MapDataManager>.Instance.CellHeight / 2.0f;
        m_GridParent.transform.position = girdPos;
    }

    //æ ¹æ®æ ¼å­ã¼æ å¾å°ææåºåã¼æ
    public Coord GetCellArea(int coordX, int coordY)
    {
        Coord pos = new Coord();
        // Integer division truncates toward zero, so with 20-cell areas the edge cells -1 to -19
        // fall in area 0 together with cells 0 to 19.
        pos.X = coordX / m_RefreshGridHorCells;
        pos.Y = coordY / m_RefreshGridVerticalCells;
        return pos;
    }

    public void GetRefreshGridsRect(Coord centerArea,
        out Coord topLeftGrid, out Coord bottomRightGrid)
    {
        topLeftGrid = new Coord();
        bottomRightGrid = new Coord();

        Coord topLeftArea = new Coord();
        // The window is the centre area plus one area on each side; with 20-cell areas and centre
        // column 2 it spans cells 20 to 79.
        topLeftArea.X = centerArea.X - 1;
        topLeftArea.Y = centerArea.Y - 1;
        topLeftGrid = GetAreaTopLeftGrid(topLeftArea);

        Coord bottomRightArea = new Coord();
        bottomRightArea.X = centerArea.X + 1;
        bottomRightArea.Y = centerArea.Y + 1;
        bottomRightGrid = GetAreaBottomRightGrid(bottomRightArea);
    }

    private Coord GetAreaTopLeftGrid(Coord area)
    {
        Coord grid = new Coord();
        grid.X = area.X * m_RefreshGridHorCells;
        grid.Y = area.Y * m_RefreshGridVerticalCells;
        //é²æ­¢è¶åºå°å¾è¾¹ç
        if (grid.X < 0 - Common.Singleton<MapDataManager>.Instance.EdgeRange)
        {
            grid.X = 0 - Common.Singleton<MapDataManager>.Instance.EdgeRange;
        }
        if (grid.Y < 0 - Common.Singleton<MapDataManager>.Instance.EdgeRange)
        {
            grid.Y = 0 - Common.Singleton<MapDataManager>.Instance.EdgeRange;
        }
        return grid;
    }

    private Coord GetAreaBottomRightGrid(Coord area)
    {
        Coord grid = new Coord();
        grid.X = (area.X + 1) * m_RefreshGridHorCells - 1;
        grid.Y = (area.Y + 1) * m_RefreshGridVerticalCells - 1;
        //é²æ­¢è¶åºå°å¾è¾¹ç
        int border_X = Common.Singleton<MapDataManager>.Instance.MapCellCountX + Common.Singleton<MapDataManager>.Instance.EdgeRange - 1;
        int border_Y = Common.Singleton<MapDataManager>.Instance.MapCellCountY + Common.Singleton<MapDataManager>.Instance.EdgeRange - 1;
        if (grid.X > border_X)
        {
            grid.X = border_X;
        }
        if (grid.Y > border_Y)
        {
            grid.Y = border_Y;
        }
        return grid;
    }

}
