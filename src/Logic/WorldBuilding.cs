/*
 * Drives one building on the world map. It fills the building's label UI, level, name colour and
 * base sprite from the map cell's static config and, for player bases, from the dynamic area data.
 * It answers clicks by asking MapGroundManager to show the matching tip. Create sets up a fresh
 * instance and Reuse resets a recycled one; both end in FillBuildingData, which also stores the
 * cell ID that RefurbishLevel later uses to look the data up again. Whether a base is the player's
 * own is decided by comparing its coordinates with the player's base coordinates in RoleBaseData.
 */
using UnityEngine;
using System.Collections.Generic;
using Config;
using XmlConfig;
using Common;
using UILogic;
using MapData;
using Data;
using World;

namespace Logic
{
    /// <summary>
    /// 所有建筑物（静态、动态等）的基类
    /// </summary>
    public class WorldBuilding : MonoBehaviour
    {
        #region 成员变量
        
        public WorldBuildingUI m_ui;                                                                        // 建筑物UI
        public SpriteTwinkle m_twinkle;                                                                     // 格子建筑的闪烁
        public tk2dSprite m_sprite;                                                                         // 中心主城的纹理

        /// <summary>
        /// Set from WorldMap.GetCellID at the end of FillBuildingData and used by RefurbishLevel as
        /// the key into MapAreaData, so it only holds a real cell after Create or Reuse has run.
        /// </summary>
        private uint m_cellID;                                                                              // ID，根据coord计算得来
        public string m_prefabName = string.Empty;

        /// <summary>
        /// Replaced by the config lookup on every fill; this initial empty instance only covers
        /// calls made before Create or Reuse.
        /// </summary>
        private CellStaticData m_cellStaticData = new CellStaticData();                                     // 静态数据
        /// <summary>
        /// Only the player-base branch of FillBuildingData and RefurbishLevel replace this, so for
        /// other cell types it keeps whatever it held before, and SetAllianceSignVisible and
        /// IsAllian read that value.
        /// </summary>
        private CellDynamicData m_cellDynamicData = new CellDynamicData();                                  // 动态数据
        /// <summary>
        /// Starts true and is only set again at the end of ShowTips; CanClick exposes it.
        /// </summary>
        private bool m_canClick = true;

        /// <summary>
        /// Created by the first SetShieldVisible(true) and kept as a child so later calls only
        /// toggle it.
        /// </summary>
        private GameObject m_shieldObject = null;                                                           // 护罩

        /// <summary>
        /// Added to the cell's map position in OnClick to place the click tip.
        /// </summary>
        public Vector2 m_TipOffset = new Vector2(0, 0);

        /// <summary>
        /// Name colours for the own base (set in FillBuildingData), an allied base and everyone
        /// else (set by SetAllianceSignVisible and, for other bases, by FillBuildingData).
        /// </summary>
        Color m_MyNameColor = new Color(0.38039216f, 0.9490196f, 1.0f);
        Color m_AlienceNameColor = new Color(0.003921569f, 0.81960785f, 0.20784314f);
        Color m_OtherNameColor = new Color(1.0f, 1.0f, 1.0f);
        #endregion

        #region 属性
        public uint CellID
        {
            get
            {
                return m_cellID;
            }
        }

        public CellStaticData CellStaticData
        {
            get
            {
                return m_cellStaticData;
            }
        }

        public CellDynamicData CellDynamicData
        {
            get
            {
                return m_cellDynamicData;
            }
        }

        public bool CanClick
        {
            get
            {
                return m_canClick;
            }
        }
        #endregion

        // called by Unity before Update
        void Start()
        {

        }

        // called by Unity before deactived
        protected virtual void OnDisable()
        {
            // 隐藏UI
            if (null != m_ui && null != m_ui.BuildingUI)
            {
                // Both the BuildingUI object and the m_ui object are hidden; the null checks let a
                // building whose UI was never assigned be disabled without error.
                m_ui.BuildingUI.gameObject.SetActive(false);
            }
            if (null != m_ui)
            {
                m_ui.gameObject.SetActive(false);
            }
        }

        // called by Unity before script destroyed
        protected virtual void OnDestroy()
        {
            // 销毁UI
            if (null != m_ui && null != m_ui.BuildingUI)
            {
                // The UI objects are destroyed explicitly here so they are removed together with
                // the building, with the same null guards as OnDisable.
                GameObject.Destroy(m_ui.BuildingUI.gameObject);
            }
            if (null != m_ui)
            {
                GameObject.Destroy(m_ui.gameObject);
            }
        }

        /// <summary>
        /// Prepares a recycled building for a new cell: it reactivates the UI that OnDisable hid,
        /// resets it, stops any twinkle left over from the last cell and then refills the data.
        /// Unlike OnDisable it has no null checks, so m_ui and m_twinkle must already be set up, as
        /// Create does.
        /// </summary>
        public void Reuse(uint coordX, uint coordY)
        {
            m_ui.gameObject.SetActive(true);
            m_ui.BuildingUI.gameObject.SetActive(true);
            m_ui.Reset();
            m_twinkle.SetEnabled(false);
            
            FillBuildingData(coordX, coordY);
        }

        /// <summary>
        /// First-time setup: builds the UI and twinkle, then fills data for the given cell; a
        /// recycled instance goes through Reuse instead.
        /// </summary>
        public void Create(uint coordX, uint coordY)
        {
            m_ui.Create();
            m_twinkle.Create();
            FillBuildingData(coordX, coordY);            
        }

        /// <summary>
        /// Picks one of four displays by CellType. A resource shows its config level. A legion
        /// point shows its name and, if the cell carries a legion name, the legion flag. A boss
        /// cell shows the center-city name. Anything else is treated as a player base and is only
        /// filled when MapAreaData holds data for that coordinate. The cell ID is computed last,
        /// for every branch.
        /// </summary>
        private void FillBuildingData(uint coordX, uint coordY)
        {
            // 静态数据
            m_cellStaticData = Singleton<ConfigManager>.Instance.MapConfig.GetCellStaticData(coordX, coordY);

            // 资源
            if (m_cellStaticData.CellType == (int)CELL_TYPE.CT_Resource)
            {
                // The resource level comes from building config rather than dynamic data, and no
                // name background is shown.
                WorldBuildingInfo buildingInfo = Singleton<ConfigManager>.Instance.WorldBuildingConfig.GetInfo(m_cellStaticData.BuildingID);
                m_ui.SetLevel(buildingInfo.level, WorldBuildingType.Resource);
                m_ui.SetLevelVisible(true);
                m_ui.SetNameVisible(true);
                m_ui.SetNameGroundVisible(false);
            }
            // 军团据点
            else if (m_cellStaticData.CellType == (int)CELL_TYPE.CT_LegionPoint)
            {
                WorldBuildingInfo buildingInfo = Singleton<ConfigManager>.Instance.WorldBuildingConfig.GetInfo(m_cellStaticData.BuildingID);
                m_ui.SetName(buildingInfo.name);
                m_ui.SetNameVisible(true);
                m_ui.SetNameGroundVisible(true);

                // The flag is only switched on here; UpdateLegionPointName is what switches it off
                // when the name becomes empty.
                if (!string.IsNullOrEmpty(m_cellStaticData.LegionName))
                {
                    m_ui.SetLegionFlagVisible(true);
                    m_ui.SetLegionName(m_cellStaticData.LegionName);
                }
            }
            // 中心城
            else if (m_cellStaticData.CellType == (int)CELL_TYPE.CT_Boss)
            {
                WorldBuildingInfo buildingInfo = Singleton<ConfigManager>.Instance.WorldBuildingConfig.GetInfo(m_cellStaticData.BuildingID);
                m_ui.SetCenterCityName(buildingInfo.name);
                m_ui.SetCenterCityVisible(true);
            }
            // 玩家主城
            else
            {
                // Without dynamic data for this coordinate, the player-base branch leaves the UI
                // and sprite untouched.
                if (Singleton<MapAreaData>.Instance.ContainsData(coordX, coordY) == true)
                {
                    m_cellDynamicData = Singleton<MapAreaData>.Instance.GetCellDynamicData(coordX, coordY);

                    m_ui.SetName(m_cellDynamicData.PlayerData.Name);
                    m_ui.SetNameVisible(true);
                    m_ui.SetNameGroundVisible(true);

                    uint myBaseCoordX = RoleBaseData.Instance.BaseCoordX;
                    uint myBaseCoordY = RoleBaseData.Instance.BaseCoordY;
                    // Matching the player's own base coordinates picks the MyBase level style and
                    // the own-name colour. Any other base gets EnemyBase and the white colour,
                    // which SetAllianceSignVisible may change later.
                    if (myBaseCoordX == coordX && myBaseCoordY == coordY)
                    {
                        m_ui.SetLevel(m_cellDynamicData.PlayerData.BaseLevel, WorldBuildingType.MyBase);
                        m_ui.SetLevelVisible(true);
                        m_ui.SetNameColor(m_MyNameColor);
                    }
                    else
                    {
                        m_ui.SetLevel(m_cellDynamicData.PlayerData.BaseLevel, WorldBuildingType.EnemyBase);
                        m_ui.SetLevelVisible(true);
                        m_ui.SetNameColor(m_OtherNameColor);
                    }

                    // 刷新主城精灵
                    string spriteName = GetSpriteName(m_cellDynamicData.PlayerData.BaseLevel);
                    // An empty name means no configured level range contains this level, so the
                    // current sprite is kept.
                    if (!string.IsNullOrEmpty(spriteName))
                    {
                        m_sprite.SetSprite(spriteName);
                    }
                }
            }

            // 记录位置
            m_cellID = WorldMap.GetCellID(coordX, coordY);
        }

        // 刷新等级
        public void RefurbishLevel()
        {
            // Refreshes only the level, and for bases the sprite, without touching names or
            // colours. Resources re-read their config level; every other type looks up dynamic
            // data by the stored m_cellID, so FillBuildingData must have run first.
            if (m_cellStaticData.CellType == (int)CELL_TYPE.CT_Resource)
            {
                WorldBuildingInfo buildingInfo = Singleton<ConfigManager>.Instance.WorldBuildingConfig.GetInfo(m_cellStaticData.BuildingID);
                m_ui.SetLevel(buildingInfo.level, WorldBuildingType.Resource);
                m_ui.SetLevelVisible(true);
            }
            else
            {
                if (Singleton<MapAreaData>.Instance.ContainsData(m_cellID) == true)
                {
                    m_cellDynamicData = Singleton<MapAreaData>.Instance.GetCellDynamicData(m_cellID);

                    uint myBaseCoordX = RoleBaseData.Instance.BaseCoordX;
                    uint myBaseCoordY = RoleBaseData.Instance.BaseCoordY;
                    // The own-base test here uses the coordinates carried in the dynamic data
                    // rather than the static cell coordinates.
                    if (myBaseCoordX == m_cellDynamicData.CoordX && myBaseCoordY == m_cellDynamicData.CoordY)
                    {
                        m_ui.SetLevel(m_cellDynamicData.PlayerData.BaseLevel, WorldBuildingType.MyBase);
                        m_ui.SetLevelVisible(true);
                    }
                    else
                    {
                        m_ui.SetLevel(m_cellDynamicData.PlayerData.BaseLevel, WorldBuildingType.EnemyBase);
                        m_ui.SetLevelVisible(true);
                    }

                    string spriteName = GetSpriteName(m_cellDynamicData.PlayerData.BaseLevel);
                    if (!string.IsNullOrEmpty(spriteName))
                    {
                        m_sprite.SetSprite(spriteName);
                    }
                }
            }
        }

        // 设置联盟标记显示
        public void SetAllianceSignVisible(bool visible)
        {
            uint myBaseCoordX = RoleBaseData.Instance.BaseCoordX;
            uint myBaseCoordY = RoleBaseData.Instance.BaseCoordY;
            // The player's own base is skipped so it keeps the own-name colour; the check reads
            // m_cellDynamicData, which only player-base cells fill.
            if (myBaseCoordX == m_cellDynamicData.CoordX && myBaseCoordY == m_cellDynamicData.CoordY)
            {
                return;
            }
            if (visible == true)
            {
                m_ui.SetNameColor(m_AlienceNameColor);
            }
            else
            {
                m_ui.SetNameColor(m_OtherNameColor);
            }
        }

        // 设置掠夺标记显示
        public void SetCaptureSignVisible(bool visible)
        {
            m_ui.SetCaptureSignVisible(visible);
        }

        // 设置收集标记显示
        public void SetCollectSignVisible(bool visible)
        {
            m_ui.SetCollectSignVisible(visible);
        }

        // 设置护罩显示
        public void SetShieldVisible(bool visible)
        {
            // The first show instantiates the shield prefab as a child reset to the building's
            // local origin, rotation and unit scale; later calls only toggle it. Hiding before any
            // show does nothing.
            if (visible == true)
            {
                if (m_shieldObject == null)
                {
                    PrefabInfo prefabInfo = Singleton<ConfigManager>.Instance.PrefabConfig.GetInfo();
                    GameObject prefab = ResourcesManager.LoadPrefab(prefabInfo.shieldPrefab);
                    GameObject game = GameObject.Instantiate(prefab) as GameObject;
                    Transform transform = game.transform;
                    transform.parent = this.transform;
                    transform.localPosition = Vector3.zero;
                    transform.localRotation = Quaternion.identity;
                    transform.localScale = Vector3.one;
                    m_shieldObject = game;
                }
                
                m_shieldObject.SetActive(true);
            }
            else
            {
                if (m_shieldObject != null)
                {
                    m_shieldObject.SetActive(false);
                }
            }
        }

        // 进入视线的动画表现
        public void Twinkle()
        {
            // Turns the highlight on and schedules TwinkleEnd after the configured twinkle time to
            // switch it off again.
            m_twinkle.SetEnabled(true);

            ModelTwinkleInfo info = Singleton<ConfigManager>.Instance.ModelTwinkleConfig.GetInfo();
            Singleton<TimerManager>.Instance.CreateTimer(TwinkleEnd, (float)info.time, 0f);
        }

        public void UpdateLegionPointName()
        {
            // Unlike FillBuildingData, this also hides the flag when the legion name is empty, so
            // a legion point can lose its flag.
            if (!string.IsNullOrEmpty(m_cellStaticData.LegionName))
            {
                m_ui.SetLegionFlagVisible(true);
                m_ui.SetLegionName(m_cellStaticData.LegionName);
            }
            else
            {
                m_ui.SetLegionFlagVisible(false);
            }
        }

        public void RefreshLegionPointScoreProgress(float score)
        {
            m_ui.SetLegionPointScoreProgress(score);
        }

        public void SetLegionPointScoreProgressVisible(bool visible)
        {
            m_ui.SetLegionPointScoreProgressVisible(visible);
        }

        #region 交互
        /// <summary>
        /// Chooses the click response in priority order: own base first (by coordinates, whatever
        /// the cell type), then legion point, boss, resource, and finally other player bases split
        /// by IsAllian. The boss case only shows a fly-tip text and no click tip.
        /// </summary>
        public void OnClick()
        {
            uint coordX = m_cellStaticData.CoordX;
            uint coordY = m_cellStaticData.CoordY;

            uint baseCoordX = RoleBaseData.Instance.BaseCoordX;
            uint baseCoordY = RoleBaseData.Instance.BaseCoordY;

            bool isMyself = false;
            if (coordX == baseCoordX && coordY == baseCoordY)
            {
                isMyself = true;
            }

            // The tip anchor is the cell's map position shifted by m_TipOffset; MapGroundManager
            // stores this position for a tip that may be shown later.
            Vector3 showPos = (Vector3)MapDataManager.Instance.CalcCellPos((int)m_cellStaticData.CoordX, (int)m_cellStaticData.CoordY);
            showPos.x = showPos.x + m_TipOffset.x;
            showPos.y = showPos.y + m_TipOffset.y;
            if (isMyself == true)
            {
                Singleton<MapGroundManager>.Instance.ShowClickTip(m_twinkle, showPos, WorldTipType.ClickSelf);
            }
            else if(m_cellStaticData.CellType == (int)CELL_TYPE.CT_LegionPoint)
            {
                Singleton<MapGroundManager>.Instance.ShowClickTip(m_twinkle, showPos, WorldTipType.ClickLegionPoint);
            }
            else if (m_cellStaticData.CellType == (int)CELL_TYPE.CT_Boss)
            {                
                SingleInfo info = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
                FlyTips.ShowSingle(info.CenterCityNotOpen);                
            }
            else if (m_cellStaticData.CellType == (int)CELL_TYPE.CT_Resource)
            {
                Singleton<MapGroundManager>.Instance.ShowClickTip(m_twinkle, showPos, WorldTipType.ClickResource);
            }
            else 
            {
                // For ClickAllian and ClickOther, MapGroundManager requests the role's info from
                // the server before any tip appears.
                if (IsAllian()) 
                {
                    Singleton<MapGroundManager>.Instance.ShowClickTip(m_twinkle, showPos, WorldTipType.ClickAllian);
                }
                else
                {
                    Singleton<MapGroundManager>.Instance.ShowClickTip(m_twinkle, showPos, WorldTipType.ClickOther);
                }
            }
        }

        /// <summary>
        /// True only when the player is in an army (ArmyID not 0) and this cell's player has the
        /// same ArmyID. The zero check keeps two players without an army from counting as allies:
        /// both at 0 returns false.
        /// </summary>
        private bool IsAllian()
        {
            if (RoleBaseData.Instance.ArmyID == 0)
            {
                return false;
            }

            if (m_cellDynamicData == null || m_cellDynamicData.PlayerData == null)
            {
                return false;
            }

            if (RoleBaseData.Instance.ArmyID == m_cellDynamicData.PlayerData.ArmyID)
            {
                return true;
            }

            return false;
        }
        #endregion
        /// <summary>
        /// Returns the sprite of the first configured range whose lvlBegin and lvlEnd contain lvl,
        /// with both ends inclusive; with ranges 1–5 and 6–10, level 6 gets the second. No match
        /// returns an empty string, which callers treat as keeping the current sprite.
        /// </summary>
        private string GetSpriteName(uint lvl)
        {
            List<BaseLvlSpriteInfo> infoList = Singleton<ConfigManager>.Instance.BaseLvlSpriteInfo.GetInfoList();
            for (int i = 0; i < infoList.Count; i++)
            {
                if (infoList[i].lvlBegin <= lvl && lvl <= infoList[i].lvlEnd)
                {
                    return infoList[i].spriteName;
                }
            }

            return string.Empty;
        }
        /// <summary>
        /// Timer callback scheduled by Twinkle; deltaSeconds is not used.
        /// </summary>
        private void TwinkleEnd(int deltaSeconds)
        {
            m_twinkle.SetEnabled(false);
        }
        /// <summary>
        /// Cancels any pending Invoke of this method so it runs once, then stops the twinkle. It
        /// fills and opens the own-base popup or, for any other coordinate, the target-info popup
        /// for this cell; FillData runs before ShowPopup in both cases. Clicking is allowed again
        /// at the end.
        /// </summary>
        private void ShowTips()
        {
            // 闪烁生效中
            CancelInvoke("ShowTips");

            m_twinkle.SetEnabled(false);

            uint coordX = m_cellStaticData.CoordX;
            uint coordY = m_cellStaticData.CoordY;

            uint baseCoordX = RoleBaseData.Instance.BaseCoordX;
            uint baseCoordY = RoleBaseData.Instance.BaseCoordY;
            if (coordX == baseCoordX && coordY == baseCoordY)
            {
                // 自己的基地
                Singleton<PopupManager>.Instance.MyBaseInfoPopup.FillData();
                Singleton<PopupManager>.Instance.ShowPopup(PopupType.MyBaseInfo);
            }
            else
            {
                // 其他玩家的基地
                Singleton<PopupManager>.Instance.TargetInfoPopup.FillData(coordX, coordY);
                Singleton<PopupManager>.Instance.ShowPopup(PopupType.TargetInfo);
            }

            m_canClick = true;
        }
    }
}
