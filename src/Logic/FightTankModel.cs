/*
 * Drives a fighting tank's turret and its death visuals. After base.Create, Create builds the
 * wreckage and fade-out effects and, for tank, destroyer and self-propelled gun types, remembers
 * the turret and its starting rotation. DirectToTarget sets a target rotation that Update eases
 * toward, then schedules LerpRecoveryDir, which uses the same Update path to ease back to the
 * starting rotation. DelayShowWreckage starts a timed chain: show the wreckage, start the fade
 * after a config delay, then deactivate the whole object after the fade time.
 */
using Config;
using Data;
using PigeonCoopToolkit;
using PigeonCoopToolkit.Effects.Trails;
using UILogic;
using UnityEngine;

namespace Logic
{
    public class FightTankModel : TankModel
    {
        private TankType m_tankType;                    //坦克类型
        private Transform m_rotatePart = null;          //旋转部件（坦克的炮塔部分）

        /// <summary>
        /// When true, Update keeps easing m_rotatePart toward m_targetDir; the hit turn and the
        /// recovery both use this flag.
        /// </summary>
        private bool m_updateDir = false;
        private Quaternion m_defaultDir = new Quaternion();
        private Quaternion m_targetDir = new Quaternion();
        private float m_totalTime = 0.0f;
        private float m_currentTime = 0.0f;

        private ModelShader m_wreckageEffect = null;        //残骸效果
        private ModelFadeout m_fadeoutEffect = null;        //渐隐效果

        public FightTankModel()
        {
        }

        //创建函数
        public void Create(uint tankID)
        {
            base.Create(tankID);

            // The effects are built over m_parts, so this runs after base.Create.
            CreateModelEffect();    //加载残骸特效和渐隐效果

            TankFightInfo tankFightInfo = ConfigManager.Instance.TankFightConfig.GetInfo(tankID);
            m_tankType = (TankType)tankFightInfo.type;
            // Only these three types assign m_rotatePart and m_defaultDir.
            if (m_tankType == TankType.Tank || m_tankType == TankType.Destroyer || m_tankType == TankType.SelfPropelledGun)
            {
                m_rotatePart = Parts.Tower.transform;
                // World rotation captured at creation; recovery always eases back to this value.
                m_defaultDir = m_rotatePart.rotation;
            }
        }

        /// <summary>
        /// 被击时，坦克朝向攻击坦克
        /// </summary>
        /// <param name="targetTank">攻击坦克的Transform</param>
        public void DirectToTarget(Transform targetTank)
        {
            // Cancels a pending recovery, so repeated hits keep the turret facing the newest
            // attacker and push the recovery back.
            CancelInvoke("LerpRecoveryDir");
            // LookAt is used only to compute the facing rotation; the old rotation is put back at
            // once so Update can turn the turret gradually.
            Quaternion rotaion = m_rotatePart.rotation;
			m_rotatePart.LookAt(targetTank);
			Quaternion targetRotation = m_rotatePart.rotation;
			m_rotatePart.rotation = rotaion;

            FightSystemInfo fightSystemInfo = ConfigManager.Instance.FightSystemConfig.GetInfo();
            m_totalTime = (float)fightSystemInfo.DirectToTargetTime;
            m_currentTime = 0.0f;
            m_targetDir = targetRotation;

            m_updateDir = true;

            //经过N秒，坦克方向恢复
            InvokeRepeating("LerpRecoveryDir", (float)fightSystemInfo.RecoveryDirDelay, 0);
        }

        //插值恢复坦克方向（延时调用）
        private void LerpRecoveryDir()
        {
            CancelInvoke("LerpRecoveryDir");

            FightSystemInfo fightSystemInfo = ConfigManager.Instance.FightSystemConfig.GetInfo();
            m_totalTime = (float)fightSystemInfo.RecoveryDirTime;
            m_currentTime = 0.0f;
            m_targetDir = m_defaultDir;

            m_updateDir = true;
        }
       
        // Update is called once per frame
        void Update()
        {
            if (!m_updateDir)
            {
                return;
            }

            // Each frame lerps from the current rotation, not from a fixed start, so the turret
            // covers a growing share of the remaining gap. For example, halfway through
            // m_totalTime the value is 0.5 and it closes half of what is left. When time runs out
            // it stops where it is, with no final snap.
            m_currentTime += Time.deltaTime;
            if (m_currentTime < m_totalTime)
            {
                float value = m_currentTime / m_totalTime;
                Quaternion rotation = m_rotatePart.rotation;
                m_rotatePart.rotation = Quaternion.Lerp(rotation, m_targetDir, value);
            }
            else
            {
                m_updateDir = false;
            }
        }

        //延时显示残骸
        public void DelayShowWreckage(float delayTime)
        {
            // Starts the chain ShowWreckage, WreckageFadeout, WreckageHide; each step cancels its
            // own invoke so it runs once, then schedules the next step.
            InvokeRepeating("ShowWreckage", delayTime, 0);
        }
        private void ShowWreckage()
        {
            CancelInvoke("ShowWreckage");

            m_wreckageEffect.SetEnabled(true);
            FightSystemInfo fightSystemInfo = ConfigManager.Instance.FightSystemConfig.GetInfo();
            float delayTime = (float)fightSystemInfo.WreckageRemainDelay;
            // The wreckage stays fully visible for WreckageRemainDelay seconds before the fade
            // starts.
            InvokeRepeating("WreckageFadeout", delayTime, 0);
        }
        //延时开始渐隐
        private void WreckageFadeout()
        {
            CancelInvoke("WreckageFadeout");

            m_fadeoutEffect.SetEnabled(true);
            FightSystemInfo fightSystemInfo = ConfigManager.Instance.FightSystemConfig.GetInfo();
            float delayTime = (float)fightSystemInfo.WreckageFadeoutTime;
            // Hide is scheduled after the same WreckageFadeoutTime that CreateModelEffect gives
            // the fade effect, so the object is deactivated as the fade ends.
            InvokeRepeating("WreckageHide", delayTime, 0);
        }
        private void WreckageHide()
        {
            CancelInvoke("WreckageHide");
            // Deactivates the whole tank object, including the effect children created under it.
            gameObject.SetActive(false);
        }

        //创建模型效果（残骸效果和渐隐效果）
        private void CreateModelEffect()
        {
            // Each effect lives on its own child object under this tank, and both act on the model
            // in m_parts.
            GameObject tankWreckageEffectObject = new GameObject();
            tankWreckageEffectObject.name = "WreckageEffect";
            tankWreckageEffectObject.transform.parent = transform;

            m_wreckageEffect = tankWreckageEffectObject.AddComponent<ModelShader>();
            m_wreckageEffect.Create(m_parts.gameObject, "Expand/Wreckage");

            GameObject tankFadeoutEffectObject = new GameObject();
            tankFadeoutEffectObject.name = "FadeoutEffect";
            tankFadeoutEffectObject.transform.parent = transform;

            m_fadeoutEffect = tankFadeoutEffectObject.AddComponent<ModelFadeout>();
            float fadeoutTime = (float)ConfigManager.Instance.FightSystemConfig.GetInfo().WreckageFadeoutTime;
            // Fades over WreckageFadeoutTime using a dark grey colour.
            m_fadeoutEffect.Create(m_parts.gameObject, "Particles/Alpha Blended", fadeoutTime, new Color(0.1f, 0.1f, 0.1f, 1.0f));
        }
    }
}
