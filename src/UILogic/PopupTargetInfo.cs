/*
 * Shows a popup about the map cell the player tapped. FillData looks the cell up in the static map
 * config, or else in the dynamic map data for player cities. It fills in the labels, picks which
 * action buttons to show, and remembers the coordinates and level. The click handlers then use
 * those stored values to open detail, collect, spy-confirm, embattle or station-troops flows. Most
 * of them close and reset this popup afterwards.
 */
using UnityEngine;
using Common;
using Config;
using Data;

namespace UILogic 
{
    /// <summary>
    /// 界面显示：目标信息界面
    /// </summary>
    public class PopupTargetInfo : PopupBase
    {
        #region 界面控件
        
		/// <summary>
		/// 对象ID
		/// </summary>
		[SerializeField]
		public UILabel m_idLabel;
		
		/// <summary>
		/// 对象名称
		/// </summary>
		[SerializeField]
		public UILabel m_nameLabel;

        /// <summary>
        /// 对象坐标
        /// </summary>
        [SerializeField]
        public UILabel m_coordLabel;

        /// <summary>
        /// 详细按钮
        /// </summary>
        [SerializeField]
        public UIButton m_detailsButton;

        /// <summary>
        /// 采集按钮
        /// </summary>
        [SerializeField]
        public UIButton m_collectButton;

        /// <summary>
        /// 侦查按钮
        /// </summary>
        [SerializeField]
        public UIButton m_spyButton;

        /// <summary>
        /// 进攻按钮
        /// </summary>
        [SerializeField]
        public UIButton m_attackButton;

        /// <summary>
        /// 驻防按钮
        /// </summary>
        [SerializeField]
        public UIButton m_stationTroopsButton;
		
		/// <summary>
		/// 关闭按钮
		/// </summary>
		[SerializeField]
		public UIButton m_closeButton;
		
        #endregion

        #region 字段

        /// <summary>
        /// Target set by FillData and read by every click handler; level also sets the spy cost.
        /// </summary>
        private uint m_targetCoordX;
        private uint m_targetCoordY;
        private uint m_targetLevel;

        #endregion

        #region mono方法
        
        public override void CheckWidgets()
        {

        }

        public override void Init()
        {

        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(m_detailsButton.gameObject).onClick = OnClickDetails;
            UIEventListenerEx.Get(m_collectButton.gameObject).onClick = OnClickCollect;
            UIEventListenerEx.Get(m_spyButton.gameObject).onClick = OnClickSpy;
            UIEventListenerEx.Get(m_attackButton.gameObject).onClick = OnClickAttack;
            UIEventListenerEx.Get(m_stationTroopsButton.gameObject).onClick = OnClickStationTroops;
			UIEventListenerEx.Get(m_closeButton.gameObject).onClick = OnClickClose;
        }
        
        #endregion

        #region  虚方法

        public override void Reset()
        {

        }

        public override void RegisterEvent()
        {

        }

        #endregion

        #region 自定义方法

        public void FillData(uint coordX, uint coordY)
        {
            Config.CellStaticData data = Common.Singleton<Config.ConfigManager>.Instance.MapConfig.GetCellStaticData(coordX, coordY);

            // Static cell type 1 is a world building: it has no ID, and it offers collect, spy and
            // attack but not details or stationing.
            if (data.CellType == 1)
            {
                WorldBuildingInfo info = Common.Singleton<Config.ConfigManager>.Instance.WorldBuildingConfig.GetInfo(data.BuildingID);
                m_idLabel.text = string.Empty;
                m_nameLabel.text = string.Format("{0}(Lv.{1})", info.name, info.level);
                // Coordinates are stored zero-based and shown one-based; cell (0,4) is displayed
                // as (1,5).
                m_coordLabel.text = string.Format("({0},{1})", coordX + 1, coordY + 1);

                BitUnity.SetActiveSelf(m_detailsButton.gameObject, false);
                BitUnity.SetActiveSelf(m_collectButton.gameObject, true);
                BitUnity.SetActiveSelf(m_spyButton.gameObject, true);
                BitUnity.SetActiveSelf(m_attackButton.gameObject, true);
                BitUnity.SetActiveSelf(m_stationTroopsButton.gameObject, false);

                m_targetLevel = info.level;
            }
            else
            {
                CellDynamicData dynamicData = Singleton<MapAreaData>.Instance.GetCellDynamicData(coordX, coordY);
                // Any other cell must be a dynamic type-2 cell with player data. If not, an error
                // is logged and the method returns early, so the stored coordinates and level from
                // the previous target stay as they were.
                if (dynamicData.CellType != 2)
                {
                    Output.Error("PopupTargetInfo.FillData() data error!");
                    return;
                }

                PlayerData playerData = dynamicData.PlayerData;
                if (playerData == null)
                {
                    Output.Error("PopupTargetInfo.FillData() data error!");
                    return;
                }

                RankInfo rankInfo = Common.Singleton<Config.ConfigManager>.Instance.RankConfig.GetInfo(playerData.Rank);
                m_idLabel.text = string.Format("ID: {0}", playerData.ID);
                m_nameLabel.text = string.Format("{0}(Lv.{1} {2})", playerData.Name, playerData.Level, rankInfo.Name);
                m_coordLabel.text = string.Format("({0},{1})", coordX + 1, coordY + 1);

                BitUnity.SetActiveSelf(m_detailsButton.gameObject, true);
                BitUnity.SetActiveSelf(m_collectButton.gameObject, true);
                BitUnity.SetActiveSelf(m_spyButton.gameObject, true);
                
                // A player in the same army offers stationing instead of attack. ArmyID 0 is
                // excluded, so two players who both have ArmyID 0 are not treated as allies.
                if (Singleton<RoleBaseData>.Instance.ArmyID != 0 && Singleton<RoleBaseData>.Instance.ArmyID == playerData.ArmyID)
                {
                    BitUnity.SetActiveSelf(m_attackButton.gameObject, false);
                    BitUnity.SetActiveSelf(m_stationTroopsButton.gameObject, true);
                }
                else
                {
                    BitUnity.SetActiveSelf(m_attackButton.gameObject, true);
                    BitUnity.SetActiveSelf(m_stationTroopsButton.gameObject, false);
                }

                m_targetLevel = playerData.Level;
            }

            m_targetCoordX = coordX;
            m_targetCoordY = coordY;
        }
        
        private void OnClickDetails(GameObject go)
        {
            // Fills the player-info popup before showing it; this popup stays open on this path.
            Singleton<PopupManager>.Instance.PlayerInfoPopup.FillData(m_targetCoordX,m_targetCoordY);
            Singleton<PopupManager>.Instance.ShowPopup(PopupType.PlayerInfo);
        }

        private void OnClickCollect(GameObject go)
        {
            Singleton<PopupManager>.Instance.CollectPopup.FillData(m_targetCoordX, m_targetCoordY);
            Singleton<PopupManager>.Instance.ShowPopup(PopupType.Collect);
            Hide();
            Reset();
        }

        private void OnClickSpy(GameObject go)
        {
            // A position already occupied by one of the player's own tasks blocks spying with a
            // short tip.
            if (Singleton<RolePerformTaskData>.Instance.AlreadyOccupyPos(m_targetCoordX, m_targetCoordY) ) 
            {
                SingleInfo info = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
                FlyTips.ShowSingle(info.SpyAlreadyOccupyPosTips);
                return;
            }

            // The spy cost in amethyst is looked up by target level. If the player has enough, the
            // two-button popup is bound to OnClickComfirmSpy and shows the cost; otherwise a
            // not-enough tip appears.
            ulong needAmethyst = Singleton<ConfigManager>.Instance.SpySpendConfig.GetInfo(m_targetLevel).spend;
            if (Singleton<RoleResData>.Instance.ResData.Amethyst >= needAmethyst)
            {
                Singleton<PopupManager>.Instance.TwoButtonPopup.BindingComfirm(OnClickComfirmSpy);
                string tips = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo().spyComfirmTips;
                Singleton<PopupManager>.Instance.TwoButtonPopup.ShowTips(string.Format(tips, needAmethyst), string.Empty);
            }
            else
            {
                string tips = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo().amethystNotEnoughTips;
                Singleton<PopupManager>.Instance.ComfirmPopup.ShowTips(tips);
            }
        }

        private void OnClickComfirmSpy(GameObject go)
        {
            // Closes the confirm dialog, sends the spy request for the stored coordinates, then
            // closes this popup.
            Singleton<PopupManager>.Instance.HidePopup(PopupType.TwoButton);

            Singleton<Network.NetworkClient>.Instance.SendMsgSpy(m_targetCoordX, m_targetCoordY);
            Hide();
            Reset();
        }

        private void OnClickAttack(GameObject go)
        {
            // The same occupied-position check as spying, with its own tip text.
            if (Singleton<RolePerformTaskData>.Instance.AlreadyOccupyPos(m_targetCoordX, m_targetCoordY))
            {
                SingleInfo info = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
                FlyTips.ShowSingle(info.AlreadyOccupyPosTips);
                return;
            }

            ShowEmbattleUI();
            Hide();
            Reset();
        }

        private void ShowEmbattleUI()
        {
            string name;
            ulong power = 0;
            uint level = 0;
            Config.CellStaticData data = Singleton<ConfigManager>.Instance.MapConfig.GetCellStaticData(m_targetCoordX, m_targetCoordY);
            // Static cell types 1 and 5 both take their name and level from the world-building
            // config.
            if (data.CellType == 1 || data.CellType == 5)
            {
                WorldBuildingInfo info = Singleton<Config.ConfigManager>.Instance.WorldBuildingConfig.GetInfo(data.BuildingID);
                name = info.name;
                level = info.level;
            }
            else
            {
                // Otherwise the dynamic data must exist, be cell type 2 and carry player data; if
                // any check fails, an error is logged and no embattle UI is opened.
                if (!Common.Singleton<Data.MapAreaData>.Instance.ContainsData(m_targetCoordX, m_targetCoordY))
                {
                    Output.Error("PopupTargetInfo.ShowEmbattleUI() data error!");
                    return;
                }

                CellDynamicData dynamicData = Singleton<MapAreaData>.Instance.GetCellDynamicData(m_targetCoordX, m_targetCoordY);
                if (dynamicData.CellType != 2)
                {
                    Output.Error("PopupTargetInfo.ShowEmbattleUI() data error!");
                    return;
                }

                PlayerData playerData = dynamicData.PlayerData;
                if (playerData == null)
                {
                    Output.Error("PopupTargetInfo.ShowEmbattleUI() data error!");
                    return;
                }

                name = playerData.Name;
                power = playerData.Power;
                level = playerData.Level;                
            }

            
            // Passes the defender's name and level, with 0 as the third argument, then opens the
            // plunder embattle flow at the stored coordinates.
            Common.Singleton<UIManager>.Instance.NewEmbattleUI.FillDefenserData(name, level, 0);
            Common.Singleton<UIManager>.Instance.NewEmbattleUI.ShowGoOutEmbattle(EEnemyType.Plunder,m_targetCoordX, m_targetCoordY, level);
        }

        private void OnClickStationTroops(GameObject go)
        {
            // Stationing goes through EmbattleUI with the StationTroops enemy type, not through
            // NewEmbattleUI.
            Singleton<UIManager>.Instance.EmbattleUI.ShowGoOutEmbattle(EEnemyType.StationTroops, m_targetCoordX, m_targetCoordY);
            Hide();
            Reset();
        }

        private void OnClickClose(GameObject go)
        {
            Hide();
            Reset();
        }
        #endregion

        
	}
}
