/*
 * Shows a floating HUD text over a tank. Create loads the HUD prefab under the shared follow-UI
 * root and pins it to a bind point through UIFollowTarget, using the fight camera. ShowSkillText
 * then adds a fixed text chosen by tank type.
 */
using Common;
using Config;
using UnityEngine;

namespace Logic
{
    //坦克被击HUD信息
    public class FightTankSkillText : MonoBehaviour
    {
        private HUDText m_SkillText = null;

        /// <summary>
        /// The HUD object sits under the shared UI root, not under this tank, so it is destroyed
        /// here when this component is disabled.
        /// </summary>
        protected virtual void OnDisable()
        {
            if (m_SkillText != null)
            {
                GameObject.DestroyImmediate(m_SkillText.gameObject);
            }
        }

        public void Create(Transform bindPoint)
        {
            PrefabInfo prefabInfo = ConfigManager.Instance.PrefabConfig.GetInfo();
            GameObject fightTankHUDSkillLoader = ResourcesManager.LoadPrefab(prefabInfo.fightTankHUDSkillProfab);
            Camera gameCamera = FightCameraController.Instance.GetMainCamera();
            GameObject uiRootObject = FollowTargetUIRoot.RootObject;
            GameObject skillHUDObject = NGUITools.AddChild(uiRootObject, fightTankHUDSkillLoader);
            m_SkillText = skillHUDObject.GetComponentInChildren<HUDText>();
            UIFollowTarget UIFollowTarget = skillHUDObject.AddComponent<UIFollowTarget>();
            // Keeps the HUD positioned at bindPoint as seen from the main fight camera.
            UIFollowTarget.target = bindPoint;
            UIFollowTarget.gameCamera = gameCamera;
        }

        /// <summary>
        /// Needs Create to have run first. Tank types without a case add nothing.
        /// </summary>
        public void ShowSkillText(TankType tankType)
        {
            switch (tankType)
            {
                case TankType.Tank:
                    m_SkillText.Add("h", 0);
                    break;
                case TankType.Destroyer:
                    m_SkillText.Add("f", 0);
                    break;
                case TankType.SelfPropelledGun:
                    m_SkillText.Add("e", 0);
                    break;
                case TankType.RocketArtillery:
                    m_SkillText.Add("g", 0);
                    break;
                default:
                    break;
            }
        }
    }
}
