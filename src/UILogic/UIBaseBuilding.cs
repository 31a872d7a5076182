/*
 * Holds a building's overhead UI: five container GameObjects for name, level, unlock, production
 * and upgrade, plus the labels, sprites and slider inside them. FollowTarget pins the five
 * containers to a world Transform, and ResetUI returns them to a hidden, zero-progress state. The
 * labels and sprites are not written in this class.
 */
namespace UILogic
{
    using UnityEngine;

    public class UIBaseBuilding : MonoBehaviour
    {
        #region public Var

        public GameObject m_buildingName;           // 建筑名称对象
        public GameObject m_buildingLevel;          // 建筑等级对象
        public GameObject m_buildingUnlockSign;     // 建筑解锁标签对象
        public GameObject m_buildingProductionSign; // 建筑生产标签对象
        public GameObject m_buildingUpgradeSign;    // 建筑升级标签对象
        public UILabel m_nameLabel;                 // 建筑名称
        public UILabel m_levelLabel;                // 建筑等级
        public UISprite m_unlockSignSprite;         // 解锁标签图片
        public UISprite m_productionSignSprite;     // 生产标签图片
        public UISprite m_productionIconSprite;     // 生产图标
        public UISprite m_productionShadeSprite;    // 生产图标遮罩
        public UISlider m_upgradeSlider;            // 升级进度条

        #endregion

        /// <summary>
        /// Use this for initialization
        /// </summary>
        void Start()
        {

        }

        /// <summary>
        /// Adds a new UIFollowTarget to each of the five objects, all aiming at the same transform;
        /// a second call adds a second component to every object rather than retargeting the first.
        /// </summary>
        public void FollowTarget(Transform parentTransform)
        {
            UIFollowTarget nameTarget = m_buildingName.AddComponent<UIFollowTarget>();
            nameTarget.target = parentTransform;

            UIFollowTarget levelTarget = m_buildingLevel.AddComponent<UIFollowTarget>();
            levelTarget.target = parentTransform;

            UIFollowTarget unlockSignTarget = m_buildingUnlockSign.AddComponent<UIFollowTarget>();
            unlockSignTarget.target = parentTransform;

            UIFollowTarget productionSignTarget = m_buildingProductionSign.AddComponent<UIFollowTarget>();
            productionSignTarget.target = parentTransform;

            UIFollowTarget upgradeSignTarget = m_buildingUpgradeSign.AddComponent<UIFollowTarget>();
            upgradeSignTarget.target = parentTransform;
        }

        public void ResetUI()
        {
            // NGUI slider values run from 0 to 1, so 0 shows an empty upgrade bar.
            m_upgradeSlider.value = 0.0f;

            // Only the activity of the five containers changes; label text and sprite names keep
            // their last values.
            Common.BitUnity.SetActiveSelf(m_buildingName, false);
            Common.BitUnity.SetActiveSelf(m_buildingLevel, false);
            Common.BitUnity.SetActiveSelf(m_buildingUnlockSign, false);
            Common.BitUnity.SetActiveSelf(m_buildingProductionSign, false);
            Common.BitUnity.SetActiveSelf(m_buildingUpgradeSign, false);
        }
    }
}
