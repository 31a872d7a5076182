/*
 * Prefab names for buildings, tanks, HUD text, ground, shield, map grid and other scene pieces,
 * one string each.
 */
namespace Config
{
    public class PrefabInfo
    {
        //预制
        public string baseBuildingUIPrefab;
        public string worldBuildingUIPrefab;
        public string resAreaBuildingUIPrefab;
        public string resAreaBuildingPrefab;
        public string staticTankPrefab;
        public string staticTankUIPrefab;
        public string fightTankPrefab;
        public string fightTankUIPrefab;
        public string fightTankHUDTextPrefab;
        /// <summary>
        /// Spelled Profab; the JSON key must match this exact field name.
        /// </summary>
        public string fightTankHUDSkillProfab;
        public string groundSpritePrefab;
        public string openSpacePrefab;
        public string shieldPrefab;
        public string allAtlasPrefab;
        public string mapGridPrefab;
        public string mapClickTipPrefab;
        public string warCenterBuildingUIPrefab;
    }
}
