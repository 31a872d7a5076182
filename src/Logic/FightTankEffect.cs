/*
 * Plays a tank's visual effects at its model's bind points. Each effect ID gets one Effect
 * component, created on first use under a bind point and cached in m_effectDict; later plays of
 * that ID reuse it. Some IDs come from the tank's effect config and others are fixed numbers. Hurt
 * and restraint IDs are picked from hurt-type flags, and an ID of 0 means nothing plays. Create
 * must run before any other method, because all of them read the config row or the bind points.
 */
using System.Collections.Generic;
using Common;
using Config;
using UnityEngine;

namespace Logic
{
    /// <summary>
    /// FightTankEffect
    /// 坦克的效果播放管理
    /// </summary>
    public class FightTankEffect : MonoBehaviour
    {
        private ModelBindPoints m_bindPoints;

        /// <summary>
        /// Keyed by effect ID only, so an ID stays under whichever bind point first created it.
        /// HurtEffect, DeathEffect and BossTowerDestroy all attach to the hurt bind point.
        /// </summary>
        private Dictionary<uint, Effect> m_effectDict = new Dictionary<uint, Effect>();
        private TankEffectInfo m_tankEffectInfo;

        public void Create(uint tankID, ModelBindPoints bindPoints)
        {
            m_tankEffectInfo = Singleton<ConfigManager>.Instance.TankEffectConfig.GetInfo(tankID);
            m_bindPoints = bindPoints;
        }

        public void OpenFireEffect(float delayTime)
        {
            uint effectID = m_tankEffectInfo.OpenFireFront;
            Effect effect = GetEffect(effectID);
            if (effect == null)
            {
                effect = CreateEffect(effectID, m_bindPoints.BindPointMuzzle);
            }
            effect.Play(effectID, delayTime);
            // The fire sound plays right away even when the effect itself is delayed.
            Common.Singleton<Common.SoundManager>.Instance.PlayTankFire(m_tankEffectInfo.ID);
        }

        /// <summary>
        /// The front effect goes at the muzzle and the back effect at the launcher's rear point,
        /// both with the same delay; the sound plays at once.
        /// </summary>
        public void RocketLaunchEffect(float delayTime)
        {
            uint effectID = m_tankEffectInfo.OpenFireFront;
            Effect effect = GetEffect(effectID);
            if (effect == null)
            {
                effect = CreateEffect(effectID, m_bindPoints.BindPointMuzzle);
            }
            effect.Play(effectID, delayTime);

            effectID = m_tankEffectInfo.OpenFireBack;
            effect = GetEffect(effectID);
            if (effect == null)
            {
                effect = CreateEffect(effectID, m_bindPoints.BindPointLauncherBack);
            }
            effect.Play(effectID, delayTime);

            Common.Singleton<Common.SoundManager>.Instance.PlayTankFire(m_tankEffectInfo.ID);
        }

        public void ShockWaveEffect(float delayTime)
        {
            uint effectID = 6;
            Effect effect = GetEffect(effectID);
            if (effect == null)
            {
                effect = CreateEffect(effectID, m_bindPoints.BindPointShockWave);
            }
            effect.Play(effectID, delayTime);
        }

        /// <summary>
        /// Plays nothing when GetHurtEffectID returns 0.
        /// </summary>
        public void HurtEffect(uint attackTankID, uint hurtType, float hurtEffectDelay)
        {
            uint hurtEffectID = GetHurtEffectID(hurtType, attackTankID);
            if (hurtEffectID != 0)
            {
                Effect effect = GetEffect(hurtEffectID);
                if (effect == null)
                {
                    effect = CreateEffect(hurtEffectID, m_bindPoints.BindPointHurt);
                }
                effect.Play(hurtEffectID, hurtEffectDelay);
            }
        }

        public void RestraintEffect(uint hurtType, float restraintEffectDelay)
        {
            uint restraintEffectID = GetRestraintEffectID(hurtType);
            if (restraintEffectID != 0)
            {
                Effect effect = GetEffect(restraintEffectID);
                if (effect == null)
                {
                    effect = CreateEffect(restraintEffectID, m_bindPoints.BindPointRestraint);
                }
                effect.Play(restraintEffectID, restraintEffectDelay);
            }
        }

        public void DeathEffect(float delayTime)
        {
            uint effectID = 3;
            Effect effect = GetEffect(effectID);
            if (effect == null)
            {
                effect = CreateEffect(effectID, m_bindPoints.BindPointHurt);
            }
            effect.Play(effectID, delayTime);
        }

        /// <summary>
        /// Returns null for an ID that has not been created yet, which tells callers to create it.
        /// </summary>
        private Effect GetEffect(uint effectID)
        {
            if (m_effectDict.ContainsKey(effectID))
            {
                return m_effectDict[effectID];
            }
            return null;
        }

        /// <summary>
        /// Builds a new object named "Effect" and parents it to the bind point with an identity
        /// local transform, so it sits on that point and follows it. Callers check GetEffect first,
        /// so Add never meets a duplicate key.
        /// </summary>
        private Effect CreateEffect(uint effectID, Transform bindPoint)
        {
            GameObject effectObject = new GameObject();
            effectObject.name = "Effect";
            Transform transform = effectObject.transform;
            transform.parent = bindPoint;
            transform.localPosition = Vector3.zero;
            transform.localRotation = Quaternion.identity;
            transform.localScale = Vector3.one;

            Effect effect = effectObject.AddComponent<Effect>();
            m_effectDict.Add(effectID, effect);

            return effect;
        }

        /// <summary>
        /// Armor block takes priority over crit. With neither flag set, the attacker's configured
        /// Hurt effect is used, not this tank's.
        /// </summary>
        private uint GetHurtEffectID(uint hurtType, uint attackTankID)
        {
            uint id = 0;

            if((hurtType & (uint)BattleHurtType.ArmoryBlock) == (uint)BattleHurtType.ArmoryBlock)
            {
                id = 1;
            }
            else if((hurtType & (uint)BattleHurtType.Crit) == (uint)BattleHurtType.Crit)
            {
                id = 2;
            }
            else
            {
                TankEffectInfo tankEffectInfo = Singleton<ConfigManager>.Instance.TankEffectConfig.GetInfo(attackTankID);
                id =tankEffectInfo.Hurt;
            }

            return id;
        }

        /// <summary>
        /// OutHead takes priority over MaskHead. With neither flag set, the result is 0 and no
        /// restraint effect plays.
        /// </summary>
        private uint GetRestraintEffectID(uint hurtType)
        {
            uint id = 0;

            if((hurtType & (uint)BurstHurtType.OutHead) == (uint)BurstHurtType.OutHead)
            {
                id = 5;
            }
            else if((hurtType & (uint)BurstHurtType.MaskHead) == (uint)BurstHurtType.MaskHead)
            {
                id = 4;
            }

            return id;
        }

        public void BossTowerDestroy(float delayTime)
        {
            uint effectID = 8;
            Effect effect = GetEffect(effectID);
            if (effect == null)
            {
                effect = CreateEffect(effectID, m_bindPoints.BindPointHurt);
            }
            effect.Play(effectID, delayTime);
        }
    }
}
