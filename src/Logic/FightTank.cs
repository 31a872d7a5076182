/*
 * Presents one tank on screen through sibling components for model, animation, effects, HUD,
 * damage and skill text, and track trails. Create builds the model first, because every other
 * component is handed the model or its bind points. It then reads the tank's combat type and model
 * type from config. Attack, UnderAttack and Death turn the attacker's config timing into delays,
 * so hit animations, effects, HUD changes, text and sounds line up with the moment of impact.
 * m_isDeath is shared by the hit and death paths: once it is set, UnderAttack, Death and
 * JointDestroy do nothing.
 */
using System;
using System.Collections.Generic;
using Common;
using Config;
using Data;
using UnityEngine;
using Logic;

namespace Logic
{
    /// <summary>
    /// Logic.FightTank
    /// 客户端表现的坦克对象
    /// </summary>
    public class FightTank : MonoBehaviour
    {
        #region Fields

        public FightTankAnimation m_animation;
        public FightTankUI m_ui;
        public FightTankEffect m_effect;
        public FightTankHurtText m_hurtText;
        public FightTankSkillText m_skillText;
        public FightTankModel m_model;
        public FightTankTrackTrail m_trackTrail;

        /// <summary>
        /// Combat type from TankFightConfig. It is also passed as the bullet type and picks the
        /// skill text and sound.
        /// </summary>
        protected TankType m_tankType;
        /// <summary>
        /// Model type. Boss pieces use BossBody or BossPart instead of the Tank default.
        /// </summary>
        protected Logic.TankModelType m_tankModelType = Logic.TankModelType.Tank;
        /// <summary>
        /// Set by Death or JointDestroy, or by Create for a boss piece that starts with zero HP or
        /// zero count.
        /// </summary>
        protected bool m_isDeath;

        #endregion

        #region Properties

        public TankType TankType
        {
            get { return m_tankType; }
        }

        public Logic.TankModelType TankModelType
        {
            get { return m_tankModelType; }
        }

        public bool IsDeath
        {
            get { return m_isDeath; }
        }

        #endregion

        #region Public Method

        protected void CheckMember()
        {
        }

        public void Create(CampType campType, BattleTroopData troopData)
        {
            CheckMember();

            // The model must exist before the other components are created, since each of them
            // takes the model or its bind points.
            m_model.Create(troopData.TankID);
            m_animation.Create(troopData.TankID, m_model);
            m_effect.Create(troopData.TankID, m_model.BindPoints);
            m_hurtText.Create(m_model.BindPoints.BindPointHurtText);
            // Skill text shares the hurt-text bind point with the damage text.
            m_skillText.Create(m_model.BindPoints.BindPointHurtText);
            m_ui.Create(campType, m_model.BindPoints.BindPointCount, m_model.BindPoints.BindPointRestraint);
            // A delay of 0 sets the count immediately.
            m_ui.DelaySetTankCount(troopData.Count, 0);
            m_ui.SetTankTotalHp(troopData.Hp);
            m_trackTrail.Create(troopData.TankID, m_model);

            TankFightInfo tankInfo = Singleton<ConfigManager>.Instance.TankFightConfig.GetInfo(troopData.TankID);
            m_tankType = (TankType)((int)tankInfo.type);

            TankModelInfo tankModelInfo = Singleton<ConfigManager>.Instance.TankModelConfig.GetInfo(troopData.TankID);
            m_tankModelType = (Logic.TankModelType)((int)tankModelInfo.modelType);

            // Boss pieces hide the tank HUD. A piece with zero HP or zero count is shown destroyed
            // at once and marked dead, so later hits and deaths on it are skipped.
            if(m_tankModelType == Logic.TankModelType.BossBody || m_tankModelType == Logic.TankModelType.BossPart)
            {
                m_ui.gameObject.SetActive(false);
                if(troopData.Hp == 0 || troopData.Count == 0)
                {
                    m_effect.BossTowerDestroy(0);
                    m_isDeath = true;
                }
            }
        }

        /// <summary>
        /// The tank turns toward the target's hurt point first. The muzzle flash, shock wave and
        /// fire animation are delayed by DirectToTargetTime so they start after the turn. hitTime
        /// goes to the bullet unchanged, with the turn delay passed alongside it.
        /// </summary>
        public void Attack(FightTank targetTank, float hitTime)
        {
            m_model.DirectToTarget(targetTank.m_model.BindPoints.BindPointHurt);
            FightSystemInfo fightSysteminfo = Singleton<ConfigManager>.Instance.FightSystemConfig.GetInfo();
            float directToTargetTime = (float)fightSysteminfo.DirectToTargetTime;
            m_effect.OpenFireEffect(directToTargetTime);
            m_effect.ShockWaveEffect(directToTargetTime);
            m_animation.DelayPlayOpenFire(directToTargetTime);

            // 发射炮弹
            Transform startTransform = m_model.BindPoints.BindPointMuzzle;
            Transform endTransform = targetTank.m_model.BindPoints.BindPointHurt;
            Singleton<BallisticManager>.Instance.LaunchBullet((uint)m_tankType, startTransform, endTransform, hitTime, directToTargetTime);
        }

        /// <summary>
        /// Only plays the launch effect, with no delay. No turn and no bullet happen here.
        /// </summary>
        public void RocketAttack()
        {
            m_effect.RocketLaunchEffect(0);
        }

        /// <summary>
        /// Shows the skill text and plays the skill sound once if any target's hurt type has bit 8
        /// set. An empty list does nothing.
        /// </summary>
        public void PreSkillAttack(List<TargerData> targerDataList)
        {
            bool skillHurt = false;
            foreach(TargerData targerData in targerDataList)
            {
                if((targerData.HurtType & 8) == 8)
                {
                    skillHurt = true;
                    break;
                }
            }
            if(skillHurt)
            {
                m_skillText.ShowSkillText(m_tankType);
                Common.Singleton<Common.SoundManager>.Instance.PlayTankSkill(m_tankType);
            }
        }

        /// <summary>
        /// Schedules this tank's visible reaction to one hit from the tank whose config ID is
        /// attackTankID. It is skipped once this tank is dead.
        /// </summary>
        public void UnderAttack(uint attackTankID, TargerData targerData)
        {
            if (m_isDeath)
            {
                return;
            }

            FightSystemInfo fightSysteminfo = Singleton<ConfigManager>.Instance.FightSystemConfig.GetInfo();
            TankFightInfo attackTankInfo = Singleton<ConfigManager>.Instance.TankFightConfig.GetInfo(attackTankID);
            // Time until impact is the attacker's hitTargetTime, plus the turn time unless the
            // attacker is rocket artillery. This matches Attack, which delays firing by the turn,
            // while RocketAttack fires at once. Example: hitTargetTime 0.5 and DirectToTargetTime
            // 0.3 give 0.8, and an UnderAttackAnimationDelay of 0.1 then plays the hit animation
            // at 0.9 s.
            float isMissileTime = (float)attackTankInfo.hitTargetTime;
            if (attackTankInfo.type != (uint)TankType.RocketArtillery)
            {
                isMissileTime += (float)fightSysteminfo.DirectToTargetTime;
            }
            float delayAnimation = isMissileTime + (float)fightSysteminfo.UnderAttackAnimationDelay;
            m_animation.DelayPlayUnderAttack(delayAnimation);

            float delayEffect = isMissileTime + (float)fightSysteminfo.UnderAttackEffectDelay;
            m_effect.HurtEffect(attackTankID, targerData.HurtType, delayEffect);

            float restraintEffectDelay = isMissileTime + (float)fightSysteminfo.UnderAttackRestraintDelay;
            m_effect.RestraintEffect(targerData.HurtType, restraintEffectDelay);

            // Count and HP change together at the same delay.
            float delayCount = isMissileTime + (float)fightSysteminfo.UnderAttackCountChangeDelay;
            m_ui.DelaySetTankCount(targerData.SurplusCount, delayCount);
            m_ui.DelaySetTankHp(targerData.SurplusHp, delayCount);

            float delayText = isMissileTime + (float)fightSysteminfo.UnderAttackHurtTextDelay;
            m_hurtText.DelayShowHurtText(targerData.Hurt, targerData.HurtType, delayText);

            // The screen shake starts exactly at impact, with no extra delay.
            if((targerData.HurtType & 8) == 8)
            {
                Singleton<ScreenShake>.Instance.DelayShake(isMissileTime);
            }

            // A hit that leaves no units plays the death sound instead of a hit sound; otherwise
            // bit 8 picks the crit sound over the plain hit sound. This method never sets
            // m_isDeath; Death does that.
            if(targerData.SurplusCount == 0)
            {
                Singleton<SoundManager>.Instance.PlayTankDeath(attackTankID, isMissileTime);
            }
            else
            {
                SoundInfo soundInfo = Singleton<ConfigManager>.Instance.SoundConfig.GetInfo();
                if((targerData.HurtType & 8) == 8)
                {
                    Singleton<SoundManager>.Instance.PlayCritTank(attackTankID, isMissileTime);
                }
                else
                {
                    Singleton<SoundManager>.Instance.PlayHitTank(attackTankID, isMissileTime);
                }
            }
        }

        /// <summary>
        /// Uses the same impact time as UnderAttack. Regular tanks show wreckage, the death
        /// animation, a hidden HUD and the death effect, while boss models only play the tower
        /// destroy effect.
        /// </summary>
        public void Death(uint attackTankID)
        {
            if(m_isDeath)
            {
                return;
            }

            FightSystemInfo fightSysteminfo = Singleton<ConfigManager>.Instance.FightSystemConfig.GetInfo();
            TankFightInfo attackTankInfo = Singleton<ConfigManager>.Instance.TankFightConfig.GetInfo(attackTankID);
            float isMissileTime = (float)attackTankInfo.hitTargetTime;
            if(attackTankInfo.type != (uint)TankType.RocketArtillery)
            {
                isMissileTime += (float)fightSysteminfo.DirectToTargetTime;
            }
            float delayTime = isMissileTime;
            if(m_tankModelType == Logic.TankModelType.Tank)
            {
                m_model.DelayShowWreckage(delayTime);
                m_animation.DelayPlayDeath(delayTime);
                m_ui.DelayHideTankUI(delayTime);
                m_effect.DeathEffect(delayTime);
            }
            else
            {
                m_effect.BossTowerDestroy(delayTime);
            }

            Singleton<ScreenShake>.Instance.DelayShake(delayTime);
            Singleton<SoundManager>.Instance.PlayTankDeath(attackTankID, delayTime);

            // The tank is marked dead immediately, before the delayed visuals play, so further
            // UnderAttack or Death calls in the meantime are skipped.
            m_isDeath = true;
        }

        /// <summary>
        /// Plays the attacker's hurt effect on this tank at hitTargetTime plus
        /// UnderAttackEffectDelay. Unlike UnderAttack, it adds no turn time and does not check
        /// m_isDeath.
        /// </summary>
        public void WreckageBomb(uint attackTankID)
        {
            FightSystemInfo fightSysteminfo = Singleton<ConfigManager>.Instance.FightSystemConfig.GetInfo();
            TankFightInfo attackTankInfo = Singleton<ConfigManager>.Instance.TankFightConfig.GetInfo(attackTankID);
            float isMissileTime = (float)attackTankInfo.hitTargetTime;
            float delayTime = isMissileTime + (float)fightSysteminfo.UnderAttackEffectDelay;

            m_effect.HurtEffect(attackTankID, 0, delayTime);
        }

        /// <summary>
        /// Destroys the tank at once with no delays: hurt effect, death effect, shake and death
        /// sound, then it is marked dead. Unlike Death, it shows no wreckage or death animation and
        /// leaves the HUD as it is.
        /// </summary>
        public void JointDestroy(uint attackTankID)
        {
            if(m_isDeath)
            {
                return;
            }

            m_effect.HurtEffect(attackTankID, 0, 0);
            m_effect.DeathEffect(0);
            Singleton<ScreenShake>.Instance.DelayShake(0);
            Singleton<SoundManager>.Instance.PlayTankDeath(attackTankID, 0);
            m_isDeath = true;
        }

        #endregion
    }
}
