/*
 * Gathers every per-role and world data singleton under one object and drives them as a group.
 * Init attaches each store's singleton to this object's transform. ClearAllUserData resets all of
 * those stores and then clears the event, activity, Lua event and timer managers.
 * BeginAllCountdown and StopAllCountdown start and stop the per-second timers of the stores that
 * count down. The same types appear in Init and ClearAllUserData, so a new store needs an entry in
 * both, and in the two countdown methods if it has a timer.
 */
using Common;

namespace Data
{
    public class GameData : Singleton<GameData>
    {
        /// <summary>
        /// Each call hands this object's transform to Singleton&lt;T&gt;.SetParent, so all 28
        /// stores sit under GameData rather than loose in the scene.
        /// </summary>
        public void Init()
        {
            Singleton<ArmyWarData>.SetParent(transform);
            Singleton<BattleReportData>.SetParent(transform);
            Singleton<BossWarData>.SetParent(transform);
            Singleton<MapAreaData>.SetParent(transform);
            Singleton<RoleApplyGuildData>.SetParent(transform);
            Singleton<RoleBaseData>.SetParent(transform);
            Singleton<RoleBuffData>.SetParent(transform);
            Singleton<RoleBuildsData>.SetParent(transform);
            Singleton<RoleCheckpointData>.SetParent(transform);
            Singleton<RoleCollectData>.SetParent(transform);
            Singleton<RoleGuildData>.SetParent(transform);
            Singleton<RoleGuildDepotData>.SetParent(transform);
            Singleton<RoleGuildScienceData>.SetParent(transform);
            Singleton<RoleItemData>.SetParent(transform);
            Singleton<RoleMailData>.SetParent(transform);
            Singleton<RoleNoticeData>.SetParent(transform);
            Singleton<RolePerformTaskData>.SetParent(transform);
            Singleton<RolePracticeData>.SetParent(transform);
            Singleton<RoleQueuesData>.SetParent(transform);
            Singleton<RoleResBuildData>.SetParent(transform);
            Singleton<RoleResData>.SetParent(transform);
            Singleton<RoleSciencesData>.SetParent(transform);
            Singleton<RoleSkillsData>.SetParent(transform);
            Singleton<RoleStationTroopsData>.SetParent(transform);
            Singleton<RoleSupplyData>.SetParent(transform);
            Singleton<RoleTaskData>.SetParent(transform);
            Singleton<RoleTroopData>.SetParent(transform);
            Singleton<RoleSpyReportData>.SetParent(transform);
        }

        /// <summary>
        /// Each store uses its own clear method, and the methods differ in scope.
        /// MapAreaData.ClearCellDynamicData also sets both area centres to null, and
        /// RoleBaseData.ClearData resets only the newbie guide step fields. After this call, a
        /// store still holds whatever its own clear method leaves in place.
        /// </summary>
        public void ClearAllUserData()
        {
            Singleton<ArmyWarData>.Instance.ClearData();
            Singleton<BattleReportData>.Instance.ClearRoundData();
            Singleton<BossWarData>.Instance.ClearData();
            Singleton<MapAreaData>.Instance.ClearCellDynamicData();
            Singleton<RoleApplyGuildData>.Instance.ClearApplyData();
            Singleton<RoleBaseData>.Instance.ClearData();
            Singleton<RoleBuffData>.Instance.ClearBuffData();
            Singleton<RoleBuildsData>.Instance.ClearBuildData();
            Singleton<RoleCheckpointData>.Instance.ClearCheckpointData();
            Singleton<RoleCollectData>.Instance.ClearCollectData();
            Singleton<RoleGuildData>.Instance.ClearGuildData();
            Singleton<RoleGuildDepotData>.Instance.ClearData();
            Singleton<RoleGuildScienceData>.Instance.ClearScienceData();
            Singleton<RoleItemData>.Instance.ClearItemData();
            Singleton<RoleMailData>.Instance.ClearMailData();
            Singleton<RoleNoticeData>.Instance.ClearNoticeData();
            Singleton<RolePerformTaskData>.Instance.ClearPerformTaskData();
            Singleton<RolePracticeData>.Instance.ClearAllData();
            Singleton<RoleQueuesData>.Instance.ClearQueuesData();
            Singleton<RoleResBuildData>.Instance.ClearResBuildData();
            Singleton<RoleResData>.Instance.ClearAllData();
            Singleton<RoleSciencesData>.Instance.ClearSciencesData();
            Singleton<RoleSkillsData>.Instance.ClearSkillsData();
            Singleton<RoleStationTroopsData>.Instance.ClearStationTroopsData();
            Singleton<RoleSupplyData>.Instance.ClearSupplyData();
            Singleton<RoleTaskData>.Instance.ClearTaskData();
            Singleton<RoleTroopData>.Instance.ClearTroopData();
            Singleton<RoleSpyReportData>.Instance.ClearData();

            // The shared managers are cleared after the stores, so event, activity, Lua event and
            // timer registrations are dropped as well as the cached data.
            Singleton<UILogic.EventManager>.Instance.ClearEvent();
            Singleton<Logic.ActivityManager>.Instance.ClearRegister();
            Singleton<LuaScript.LuaEventManager>.Instance.ClearData();
            Singleton<TimerManager>.Instance.ClearData();
        }

        /// <summary>
        /// Eight stores register a Countdown callback with TimerManager. StopAllCountdown names the
        /// same eight, so each timer started here has a matching kill.
        /// </summary>
        public void BeginAllCountdown()
        {
            Singleton<ArmyWarData>.Instance.BeginCountdown();
            Singleton<BossWarData>.Instance.BeginCountdown();
            Singleton<RoleBaseData>.Instance.BeginCountdown();
            Singleton<RoleBuffData>.Instance.BeginCountdown();
            Singleton<RoleBuildsData>.Instance.BeginCountdown();
            Singleton<RoleQueuesData>.Instance.BeginCountdown();
            Singleton<RoleResBuildData>.Instance.BeginCountdown();
            Singleton<RoleSpyReportData>.Instance.BeginCountdown();
        }

        /// <summary>
        /// Each call passes the same Countdown method that BeginCountdown registered, so each
        /// store's KillTimer can find its own timer.
        /// </summary>
        public void StopAllCountdown()
        {
            Singleton<ArmyWarData>.Instance.StopCountdown();
            Singleton<BossWarData>.Instance.StopCountdown();
            Singleton<RoleBaseData>.Instance.StopCountdown();
            Singleton<RoleBuffData>.Instance.StopCountdown();
            Singleton<RoleBuildsData>.Instance.StopCountdown();
            Singleton<RoleQueuesData>.Instance.StopCountdown();
            Singleton<RoleResBuildData>.Instance.StopCountdown();
            Singleton<RoleSpyReportData>.Instance.StopCountdown();
        }
    }
}
