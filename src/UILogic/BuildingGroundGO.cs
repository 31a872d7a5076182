/*
 * Switches a building panel between its requirement ground sprite and a full-level label. The
 * level entry comes either from the role's current building data, looked up by building index, or
 * from the level config, looked up by building config ID. Both paths end in SetFullLvlTips.
 */
using UnityEngine;
using Data;
using Common;
using Config;

namespace UILogic
{
    public class BuildingGroundGO : MonoBehaviour
    {
        public UISprite mReqGroundSprite;
        public UILabel mFullLvlTipsLabel;

        private void Start()
        {
            CheckWidgets();
        }

        private void Init()
        {
            // Takes the full-level label text from the single config.
            SingleInfo info = ConfigManager.Instance.SingleConfig.GetInfo();
            mFullLvlTipsLabel.text = info.BuildingFullLvlTips;
        }

        private void CheckWidgets()
        {
        }

        public void SetBuildingFullLvlTips(EBuildingIndex buildingIndex)
        {
            // Uses the level entry the role data holds for this building index.
            BuildingLvlInfo levelInfo = RoleBuildsData.Instance.GetBuildLvlInfo(buildingIndex);
            SetFullLvlTips(levelInfo);
        }

        public void SetResBuildingFullLvlTips(uint buildingID)
        {
            // Uses the level config entry for this building config ID.
            BuildingLvlInfo levelInfo = ConfigManager.Instance.BuildingLvlConfig.GetInfo(buildingID);
            SetFullLvlTips(levelInfo);
        }

        private void SetFullLvlTips(BuildingLvlInfo lvlInfo)
        {
            // 去升级的配置条目最大能够升级，ReqCenterLevel就会为-1，以表示最大级
            bool isBuildFullLvl = (lvlInfo.ReqCenterLevel == -1);
            // Exactly one of the two widgets is active at any time.
            mReqGroundSprite.gameObject.SetActive(!isBuildFullLvl);
            mFullLvlTipsLabel.gameObject.SetActive(isBuildFullLvl);
        }
    }
}
