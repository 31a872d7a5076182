/*
 * Plays the body, barrel and tower animation clips named in the tank's animation config. Create
 * must run first to supply the config, the tank type and the model. Each delayed method schedules
 * a named method with InvokeRepeating. That method cancels every pending invoke of its own name
 * before playing, so overlapping requests collapse into one play.
 */
using Config;
using UnityEngine;
using Logic;
using Common;

namespace Logic
{
    /// <summary>
    /// FightTankAnimation
    /// 坦克动作播放管理
    /// </summary>
    public class FightTankAnimation : MonoBehaviour
    {
        private TankAnimationInfo m_animateInfo;
        private FightTankModel m_tankModel;
        private TankType m_tankType = TankType.Tank;

        public void Create(uint tankID, FightTankModel tankModel)
        {
            m_animateInfo = Singleton<ConfigManager>.Instance.TankAnimationConfig.GetInfo(tankID);
            TankFightInfo tankInfo = Singleton<ConfigManager>.Instance.TankFightConfig.GetInfo(tankID);
            m_tankType = (TankType)((int)tankInfo.type);
            m_tankModel = tankModel;
        }

        public void DelayPlayOpenFire(float delayTime)
        {
            // The string must match the method name OpenFire exactly.
            InvokeRepeating("OpenFire", delayTime, 0);
        }

        private void OpenFire()
        {
            CancelInvoke("OpenFire");
            Util.PlayAnimation(m_tankModel.Parts.Body.gameObject, m_animateInfo.OpenFireBodyAnimation);
            Util.PlayAnimation(m_tankModel.Parts.Barrel.gameObject, m_animateInfo.OpenFireBarrelAnimation);
        }

        public void DelayPlayUnderAttack(float delayTime)
        {
            InvokeRepeating("UnderAttack", delayTime, 0);
        }

        public void DelayPlayDeath(float delayTime)
        {
            InvokeRepeating("Death", delayTime, 0);
        }

        /// <summary>
        /// The death animation plays on the tower for Tank and SelfPropelledGun, on the barrel for
        /// Destroyer and RocketArtillery, and not at all for any other type.
        /// </summary>
        private void Death()
        {
            CancelInvoke("Death");
            if (m_tankType == TankType.Tank || m_tankType == TankType.SelfPropelledGun)
            {
                Util.PlayAnimation(m_tankModel.Parts.Tower.gameObject, m_animateInfo.DeathAnimation);
            }
            else if (m_tankType == TankType.Destroyer || m_tankType == TankType.RocketArtillery)
            {
                Util.PlayAnimation(m_tankModel.Parts.Barrel.gameObject, m_animateInfo.DeathAnimation);
            }
        }

        /// <summary>
        /// Only rocket artillery has a ready animation; other types play nothing.
        /// </summary>
        public void ReadyAttack()
        {
            if(m_tankType == TankType.RocketArtillery)
            {
                Util.PlayAnimation(m_tankModel.Parts.Barrel.gameObject, m_animateInfo.ReadyAttack);
            }
        }

        /// <summary>
        /// Public, but also invoked by name from DelayPlayUnderAttack, so renaming it breaks that
        /// call.
        /// </summary>
        public void UnderAttack()
        {
            CancelInvoke("UnderAttack");
            Util.PlayAnimation(m_tankModel.Parts.Body.gameObject, m_animateInfo.Damage);
        }
    }
}
