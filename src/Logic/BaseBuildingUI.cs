/*
 * Owns the NGUI widget that floats above one building: Create loads the configured prefab, adds it
 * under the follow-target UI root and makes it track this transform, and disabling the component
 * destroys the widget. The setters write text, sprites, fill amounts and active flags on the
 * widget's parts, so Create must run first.
 */
namespace Logic
{
    using UILogic;
    using UnityEngine;

    public class BaseBuildingUI : MonoBehaviour
    {
        /// <summary>
        /// Null until Create runs; every setter dereferences it.
        /// </summary>
        private UIBaseBuilding m_buildingUI = null;

        protected virtual void OnDisable()
        {
            if (m_buildingUI != null)
            {
                // DestroyImmediate removes the widget at once rather than at the end of the frame.
                GameObject.DestroyImmediate(m_buildingUI.gameObject);
            }
        }

        public void Create()
        {
            var prefabInfo = Common.Singleton<Config.ConfigManager>.Instance.PrefabConfig.GetInfo();
            GameObject prefab = Common.ResourcesManager.LoadPrefab(prefabInfo.baseBuildingUIPrefab);
            GameObject go = NGUITools.AddChild(FollowTargetUIRoot.RootObject, prefab);
            m_buildingUI = go.GetComponent<UILogic.UIBaseBuilding>();
            m_buildingUI.FollowTarget(transform);
            m_buildingUI.ResetUI();
        }

        public void SetName(string name)
        {
            m_buildingUI.m_nameLabel.text = name;
        }

        /// <summary>
        /// Level 5 shows as "Lv.5".
        /// </summary>
        public void SetLevel(uint level)
        {
            m_buildingUI.m_levelLabel.text = "Lv." + level;
        }

        public void SetProductionSign(UIAtlas atlas, string spriteName)
        {
            m_buildingUI.m_productionIconSprite.atlas = atlas;
            m_buildingUI.m_productionIconSprite.spriteName = spriteName;
        }

        /// <summary>
        /// The shade gets elapsed time over total rather than time remaining: surplus 30 of sum 100
        /// passes 70 and 100.
        /// </summary>
        public void SetProductionProcess(long surplus, long sum)
        {
            m_buildingUI.m_productionShadeSprite.fillAmount = Global.SurplusTimeToPercent(sum - surplus, sum);
        }

        /// <summary>
        /// Unlike the production shade, the slider gets the remaining amount directly: surplus 30
        /// of sum 100 passes 30 and 100.
        /// </summary>
        public void SetUpgradeProcess(long surplus, long sum)
        {
            m_buildingUI.m_upgradeSlider.value = Global.SurplusTimeToPercent(surplus, sum);
        }

        public void SetNameVisible(bool visible)
        {
            Common.BitUnity.SetActiveSelf(m_buildingUI.m_buildingName.gameObject, visible);
        }

        public void SetLevelVisible(bool visible)
        {
            Common.BitUnity.SetActiveSelf(m_buildingUI.m_buildingLevel.gameObject, visible);
        }

        public void SetUnlockSignVisible(bool visible)
        {
            Common.BitUnity.SetActiveSelf(m_buildingUI.m_buildingUnlockSign.gameObject, visible);
        }

        public void SetProductionSignVisible(bool visible)
        {
            Common.BitUnity.SetActiveSelf(m_buildingUI.m_buildingProductionSign.gameObject, visible);
        }

        public void SetUpgradeProgressbarVisible(bool visible)
        {
            Common.BitUnity.SetActiveSelf(m_buildingUI.m_buildingUpgradeSign.gameObject, visible);
        }
    }
}
