/*
 * Keeps the map's ground tiles and click tips in step with the view. ViewPosition turns a visible
 * cell rectangle into tile columns and rows, reuses tiles already placed, draws more from a pool
 * of hidden tiles and returns any surplus to that pool. Clicks from buildings enter through
 * ShowClickTip. For other players' bases it sends a role-info request and stores the clicked
 * twinkle, position and coordinates, which ShowOtherRoleTip later uses to show the tip; other tip
 * types are shown at once. ShowTargetClickTip and HideClickTip switch between a building twinkle
 * and the open-space marker as the highlight.
 */
using UnityEngine;
using System.Collections.Generic;
using Common;
using Logic;
using UILogic;
using Data;
using Config;
using Network;
using World;

public class MapGroundManager : Singleton<MapGroundManager>
{
    /// <summary>
    /// Tiles placed by the last ViewPosition, in layout order; m_GroundPool holds hidden tiles
    /// waiting to be reused.
    /// </summary>
    private readonly List<GameObject> m_GroundObjList = new List<GameObject>();
    private readonly List<GameObject> m_GroundPool = new List<GameObject>();
    
    private float m_SpriteWidth;
    private float m_SpriteHeight;
    private GameObject m_Prefab;
    private GameObject m_Parent;
    /// <summary>
    /// Twinkle lit for the shown tip; null while a tip is shown means the open-space marker is the
    /// highlight instead.
    /// </summary>
    private SpriteTwinkle m_CurTwinkle = null;
    private WorldClickTip m_WorldClickTip = null;
    private SpriteTwinkle m_LastClickTwink = null;
    /// <summary>
    /// State of the last click, kept so ShowOtherRoleTip can show the tip after the role info
    /// arrives; the coordinates also feed every WorldClickTip.Show call.
    /// </summary>
    private Vector3 m_LastClickPos;
    private int m_LastClickCoordX;
    private int m_LastClickCoordY;
    private WorldOpenSpace m_openSpace = null;

    public WorldClickTip WorldClickTip
    {
        get
        {
            return m_WorldClickTip;
        }
    }

    public WorldOpenSpace OpenSpace
    {
        get
        {
            return m_openSpace;
        }
    }
    
    /// <summary>
    /// Must run before ViewPosition, which divides by the tile sizes read here and instantiates
    /// m_Prefab.
    /// </summary>
    public void Init()
    {
        // 基础信息
        WorldMapInfo mapInfo = Singleton<ConfigManager>.Instance.WorldMapConfig.GetInfo();
        m_SpriteWidth = mapInfo.groundSpriteSizeX;
        m_SpriteHeight = mapInfo.groundSpriteSizeY;

        this.gameObject.transform.position = Vector3.zero;

        m_Parent = this.gameObject;

        PrefabInfo prefabInfo = Singleton<ConfigManager>.Instance.PrefabConfig.GetInfo();

        // 生成地面元素路径
        GameObject prefab = ResourcesManager.LoadPrefab(prefabInfo.groundSpritePrefab);
        m_Prefab = prefab;

        // 点击提示节点
        GameObject clickParent = new GameObject("clickparent");
        clickParent.transform.parent = this.transform;
        m_WorldClickTip = clickParent.AddComponent<WorldClickTip>();
        m_WorldClickTip.Init();
        // The click-tip node starts at a fixed position; Show is given the real position later.
        clickParent.transform.position = new Vector3(-500.0f, -500.0f, 0.0f);

        // 创建开放区域
        GameObject prefab2 = ResourcesManager.LoadPrefab(prefabInfo.openSpacePrefab);
        GameObject game = GameObject.Instantiate(prefab2) as GameObject;
        Transform transform = game.transform;
        transform.localPosition = Vector3.zero;
        transform.localRotation = Quaternion.identity;
        transform.localScale = Vector3.one;
        // Assigning transform.parent keeps the world position, and the manager was moved to the
        // origin above, so the open-space object ends up at the manager's local origin.
        transform.parent = this.transform;
        m_openSpace = game.GetComponent<WorldOpenSpace>();
        m_openSpace.Create();
    }

    /// <summary>
    /// Tile rows grow downward along negative y, hence the negated y before dividing. The start is
    /// floored and the end ceiled so partly visible tiles are included: with 256-wide tiles, x from
    /// 300 to 900 gives floor 1.17 = 1 and ceil 3.52 = 4, so columns 1 to 3 with the end exclusive.
    /// </summary>
    public void ViewPosition(Coord topleft, Coord bottomright)
    {
        // 设置节点位置(对应位置上生成精灵ground)
        Vector2 topLeftPos = MapDataManager.Instance.CalcCellPos(topleft.X, topleft.Y);
        Vector2 bottomRightPos = MapDataManager.Instance.CalcCellPos(bottomright.X, bottomright.Y);

        Coord groundTopLeftCoord = new Coord();
        groundTopLeftCoord.X = Mathf.FloorToInt(topLeftPos.x / m_SpriteWidth);
        groundTopLeftCoord.Y = Mathf.FloorToInt(-topLeftPos.y / m_SpriteHeight);

        Coord groundBottomRightCoord = new Coord();
        groundBottomRightCoord.X = Mathf.CeilToInt(bottomRightPos.x / m_SpriteWidth);
        groundBottomRightCoord.Y = Mathf.CeilToInt(-bottomRightPos.y / m_SpriteHeight);

        int index = 0;
        for (int i = groundTopLeftCoord.X; i < groundBottomRightCoord.X; i++)
        {
            for (int ii = groundTopLeftCoord.Y; ii < groundBottomRightCoord.Y; ii++)
            {
                GameObject gameObject = null;
                // Tiles already in the list are reused first; only slots beyond its length take a
                // tile from the pool or create one.
                if (index <= m_GroundObjList.Count - 1)
                {
                    gameObject = m_GroundObjList[index];
                }
                else
                {
                    gameObject = GetObjFromPoolOrCreate();
                    m_GroundObjList.Add(gameObject);
                }

                index++;
                gameObject.name = "ground_" + i + "_" + ii;

                Vector3 pos = new Vector3();
                // Each tile is centred in its slot, half a tile in from the slot's top-left
                // corner.
                pos.x = i * m_SpriteWidth + m_SpriteWidth / 2;
                pos.y = -(ii * m_SpriteHeight + m_SpriteHeight / 2);

                gameObject.transform.localPosition = pos;
            }
        }
        
        // Every tile past the last one used in this call is hidden and moved to the pool.
        RecicleGoundObj(index);
    }

    public void ShowClickTip(SpriteTwinkle twinkle, Vector3 position, WorldTipType tipType)
    {
        m_LastClickTwink = twinkle;
        m_LastClickPos = position;

        // Converts the click position back to cell coordinates, which are stored for the tip
        // rather than taken from the caller.
        MapDataManager.Instance.GetPosCoord(position.x, position.y, out m_LastClickCoordX, out m_LastClickCoordY);

        // Other players' bases need their role info first, so the request is sent and the tip is
        // left to ShowOtherRoleTip.
        if (tipType == WorldTipType.ClickAllian || tipType == WorldTipType.ClickOther)
        {
            NetworkClient.Instance.SendMsgCheckMapRoleInfo((uint)m_LastClickCoordX, (uint)m_LastClickCoordY);
        }
        else
        {
            ShowTargetClickTip(twinkle, position, tipType);
        }
    }

    public void ShowOtherRoleTip(CellDynamicData data)
    {
        // Without player data, no tip is shown.
        if (data == null || data.PlayerData == null)
        {
            return;
        }
        
        // The tip type is decided again here from the received data's army, independently of what
        // the building computed at click time.
        WorldClickTip.FillUserInfo(data.PlayerData.ID, data.PlayerData.Head, data.PlayerData.Name, data.PlayerData.Level, data.PlayerData.Rank, data.PlayerData.ArmyName, data.PlayerData.Power);

        if (IsAllian(data))
        {
            ShowTargetClickTip(m_LastClickTwink, m_LastClickPos, WorldTipType.ClickAllian);
            return;
        }

        ShowTargetClickTip(m_LastClickTwink, m_LastClickPos, WorldTipType.ClickOther);
    }

    private bool IsAllian(CellDynamicData data)
    {
        // Same rule as the building's IsAllian: a player with ArmyID 0 has no allies, so two
        // players without an army never match.
        if (RoleBaseData.Instance.ArmyID == 0)
        {
            return false;
        }

        if (data == null || data.PlayerData == null)
        {
            return false;
        }

        if (RoleBaseData.Instance.ArmyID == data.PlayerData.ArmyID)
        {
            return true;
        }

        return false;
    }

    public void ShowTargetClickTip(SpriteTwinkle twinkle, Vector3 position, WorldTipType tipType)
    {
        // The tip always uses the coordinates of the last ShowClickTip, not ones derived from
        // position. If a tip was already showing, the previous highlight is switched off before
        // the new one is lit.
        Singleton<MapGroundManager>.Instance.WorldClickTip.Show(position, m_LastClickCoordX, m_LastClickCoordY, tipType);

        if (WorldClickTip.IsShowed == true)
        {
            if (m_CurTwinkle != null)
            {
                m_CurTwinkle.SetEnabled(false);
            }
            else
            {
                OpenSpace.SetVisible(false);
                OpenSpace.SetTwinkleEnabled(false);
            }
        }

        m_CurTwinkle = twinkle;
        if (m_CurTwinkle != null)
        {
            m_CurTwinkle.SetEnabled(true);
        }
        else
        {
            // A null twinkle means the open-space marker is moved to the click position and lit
            // instead.
            Singleton<MapGroundManager>.Instance.OpenSpace.SetPosition(position);
            Singleton<MapGroundManager>.Instance.OpenSpace.SetVisible(true);
            Singleton<MapGroundManager>.Instance.OpenSpace.SetTwinkleEnabled(true);
        }
    }

    public void HideClickTip()
    {
        // Only acts when a tip is shown, and turns off whichever highlight ShowTargetClickTip last
        // lit.
        if (WorldClickTip.IsShowed == true)
        {
            WorldClickTip.Hide();

            if (m_CurTwinkle != null)
            {
                m_CurTwinkle.SetEnabled(false);
            }
            else
            {
                OpenSpace.SetVisible(false);
                OpenSpace.SetTwinkleEnabled(false);
            }
        }
    }

    #region ground池化（目前只缓存前几圈生成的，引入Concentric算法之后，map范围比原来大出很多）
    /// <summary>
    /// Takes the most recently pooled tile and reactivates it; only an empty pool creates a new
    /// instance under m_Parent.
    /// </summary>
    private GameObject GetObjFromPoolOrCreate()
    {
        int count = m_GroundPool.Count;
        GameObject result = null;
        if (count > 0)
        {
            result = m_GroundPool[count - 1];
            m_GroundPool.RemoveAt(count - 1);
            result.SetActive(true);
        }
        else
        {
            result = GameObject.Instantiate(m_Prefab) as GameObject;
            result.transform.parent = m_Parent.transform;
            result.transform.rotation = Quaternion.identity;
        }

        return result;
    }

    private void RecicleGoundObj(int beginIndex)
    {
        // Walking backwards lets RemoveAt drop entries without shifting the ones not yet visited.
        for (int i = m_GroundObjList.Count - 1; i >= beginIndex; i--)
        {
            GameObject go = m_GroundObjList[i];
            go.SetActive(false);
            m_GroundObjList.RemoveAt(i);
            m_GroundPool.Add(go);
        }
    }
    #endregion

    #region 地图分块Ground
    /// <summary>
    /// Instantiates a tile for every slot covering the whole map, starting one slot before zero on
    /// each axis as a border. For example, a 1000-wide map with 256-wide tiles needs ceil(3.9) = 4
    /// columns, so x runs from -1 to 3, five columns in all.
    /// </summary>
    private void CreateAllGround()
    {
        Vector2 mapSize = MapDataManager.Instance.GetMapSize();

        int spriteCountX = Mathf.CeilToInt(mapSize.x / m_SpriteWidth);
        int spriteCountY = Mathf.CeilToInt(mapSize.y / m_SpriteHeight);

        for (int beginGroundX = -1; beginGroundX < spriteCountX; beginGroundX++)
        {
            for (int beginGroundY = -1; beginGroundY < spriteCountY; beginGroundY++)
            {
                GameObject game = GameObject.Instantiate(m_Prefab) as GameObject;

                game.name = "ground_" + beginGroundX + "_" + beginGroundY;
                game.transform.parent = m_Parent.transform;
                game.transform.rotation = Quaternion.identity;

                Vector3 pos = new Vector3();
                pos.x = beginGroundX * m_SpriteWidth + m_SpriteWidth / 2;
                pos.y = -(beginGroundY * m_SpriteHeight + m_SpriteHeight / 2);

                game.transform.localPosition = pos;
            }
        }
    }
    #endregion

    #region grid
    private void CreateGrid(GameObject gridPrefab, GameObject parent)
    {
        // Creates one grid object per map cell, placed at that cell's computed map position under
        // the given parent.
        for (int i = 0; i < MapDataManager.Instance.MapCellCountX; i++)
        {
            for (int j = 0; j < MapDataManager.Instance.MapCellCountY; j++)
            {
                GameObject game = GameObject.Instantiate(gridPrefab) as GameObject;

                game.name = "grid_" + i + "_" + j;
                game.transform.parent = parent.transform;
                game.transform.rotation = Quaternion.identity;

                Vector3 pos = new Vector3();
                Vector2 cellPos = MapDataManager.Instance.CalcCellPos(i, j);
                pos.x = cellPos.x;
                pos.y = cellPos.y;

                game.transform.localPosition = pos;
            }
        }
    }
    #endregion
}
