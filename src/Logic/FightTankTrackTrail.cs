/*
 * Adds track trails to a fighting tank. Create instantiates the trail prefab named in the tank's
 * model config twice, one at each dust bind point of the model. It resets local position, rotation
 * and scale so each trail sits exactly on its bind point, and starts both with emission off.
 * SetVisible then switches both trails together.
 */
using Config;
using PigeonCoopToolkit;
using PigeonCoopToolkit.Effects.Trails;
using UnityEngine;

namespace Logic
{
    //坦克履带轨迹
    public class FightTankTrackTrail : MonoBehaviour
    {
        private Trail m_leftTrackTrail = null;
        private Trail m_rightTrackTrail = null;
        private TankType m_tankType = TankType.Tank;

        public void Create(uint tankID, FightTankModel tankModel)
        {            
            TankFightInfo tankFightInfo = ConfigManager.Instance.TankFightConfig.GetInfo(tankID);
            m_tankType = (TankType)tankFightInfo.type;

            TankModelInfo tankModelInfo = ConfigManager.Instance.TankModelConfig.GetInfo(tankID);
            GameObject trackTrailLoader = Common.ResourcesManager.LoadPrefab(tankModelInfo.trackTrailPrefab);
            GameObject leftTrackTrailObject = Instantiate(trackTrailLoader) as GameObject;
            leftTrackTrailObject.transform.parent = tankModel.BindPoints.BindPointLeftDust;
            leftTrackTrailObject.transform.localPosition = Vector3.zero;
            leftTrackTrailObject.transform.localRotation = Quaternion.identity;
            leftTrackTrailObject.transform.localScale = Vector3.one;
            m_leftTrackTrail = leftTrackTrailObject.GetComponentInChildren<Trail>();
            // Trails stay off until SetVisible(true) is called.
            m_leftTrackTrail.Emit = false;

            GameObject rightTrackTrailObject = Instantiate(trackTrailLoader) as GameObject;
            rightTrackTrailObject.transform.parent = tankModel.BindPoints.BindPointRightDust;
            rightTrackTrailObject.transform.localPosition = Vector3.zero;
            rightTrackTrailObject.transform.localRotation = Quaternion.identity;
            rightTrackTrailObject.transform.localScale = Vector3.one;
            m_rightTrackTrail = rightTrackTrailObject.GetComponentInChildren<Trail>();
            m_rightTrackTrail.Emit = false;
        }

        public void SetVisible(bool visible)
        {
            // Both trails are always changed together, first cleared with the flag and then set to
            // emit by it, so left and right never differ.
            m_leftTrackTrail.ClearSystem(visible);
            m_rightTrackTrail.ClearSystem(visible);

            m_leftTrackTrail.Emit = visible;
            m_rightTrackTrail.Emit = visible;
        }
    }
}
