/*
 * Applies the new building ID that the server sends for a base cell. It resets that cell's
 * BuildData to idle with zero timers and updates the scene building's state, level and name. It
 * then rechecks unlocks and notifies every building-related UI.
 */
using System.IO;
using UnityEngine;
using Common;
using UILogic;
using Data;

namespace Network.Handler
{
    public class SCRefreshBaseBuildIDHandler : HandlerBase 
    {
        private packet.SCRefreshBaseBuildID m_packet;
        
        public SCRefreshBaseBuildIDHandler ()
        {}

        public override void Deserialize (MemoryStream stream) 
        {
            m_packet = new packet.SCRefreshBaseBuildID ();
            MessageHandler.Deserialize<packet.SCRefreshBaseBuildID> (stream, m_packet);
        }

        public override void Process () 
        {
            uint cellID = m_packet.CellID;
            uint buildId = m_packet.BuildID;
            // cellID serves as EBuildingIndex for the data and level lookups and as a plain uint
            // for GetBuilding. None of the results are checked, so the cell must exist in every
            // lookup.
            BuildData buildData = Singleton<RoleBuildsData>.Instance.GetBuildData((EBuildingIndex)cellID);
            buildData.Id = buildId;
            buildData.State = BuildState.BuildState_Idle;
            buildData.SurplusTime = 0;
            buildData.AllTime = 0;

            Logic.BaseBuilding building = Singleton<Logic.BaseBuildingManager>.Instance.GetBuilding(cellID);
            // The level info is read after the stored Id has been replaced.
            Config.BuildingLvlInfo lvlInfo = Singleton<RoleBuildsData>.Instance.GetBuildLvlInfo((EBuildingIndex)cellID);
            // The land-parcel config is keyed by the stored buildData.CellID, not by the packet's
            // cellID.
            Config.BuildingLandParcelInfo landInfo = Singleton<Config.ConfigManager>.Instance.BuildingLandParcelConfig.GetInfo(buildData.CellID);

            building.SetState(3);
            // A nonzero IsShowLvl updates both level and name; zero updates only the name.
            if(landInfo.IsShowLvl != 0)
            {
                building.SetLevel(lvlInfo.UpgradedLevel);
                building.SetName(lvlInfo.Name);
            }
            else
            {
                building.SetName(lvlInfo.Name);
            }
            // The unlock check runs after the building shows its new state.
            Singleton<Logic.BaseBuildingManager>.Instance.CheckUnlockBuilding();


            Singleton<UIManager>.Instance.CommonBuildUI.BuildUpSuccess(cellID, buildId);
            Singleton<UIManager>.Instance.ProduceTanksUI.BuildUpSuccess(cellID, buildId);
            Singleton<UIManager>.Instance.ScienceCenterUI.BuildUpSuccess(cellID, buildId);
            Singleton<UIManager>.Instance.CmdCenterUI.BuildUpSuccess(cellID, buildId);
            Singleton<UIManager>.Instance.DeviceWorkshopUI.BuildUpSuccess(cellID, buildId);
            Singleton<UIManager>.Instance.RoleInfoUI.NoticeUnlock(cellID, buildData);
			// Only cell 5 also dispatches the command-center level event and the activity client
			// event.
			if(cellID == 5)
            {
                Singleton<EventManager>.Instance.DispatchCmdCenterLvlChanged();
                Singleton<Logic.ActivityManager>.Instance.OnClientEvent(2, 201, "");
            }
        }
    }
}
