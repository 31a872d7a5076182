/*
 * Plays a battle report back as timed tank animations. It copies every round, action and target
 * from BattleReportData into a private queue. After the configured start delay,
 * PlayingBattleReport takes the first action of the first round. StartPlayingAction then runs a
 * rocket, single-target or multi-target attack and schedules NextAction once the attack time has
 * passed. NextAction drops the finished action or hands over to NextRound, and after the last
 * round EndBattleReport tells the fight UI. The current round, action and target cursor are shared
 * by all steps, and each step is started through a named Unity Invoke that it cancels as its first
 * act.
 */
using System.Collections.Generic;

using UnityEngine;

using Common;

using Config;

using Data;

using UILogic;

namespace Logic
{
    /// <summary>
    /// 战斗战报表现逻辑
    /// </summary>
    public class BattleReportPlay : Singleton<BattleReportPlay>
    {
        /// <summary>
        /// Round being played; PlayingBattleReport and NextRound always set it to the head of
        /// m_roundDataList.
        /// </summary>
        private RoundData               m_currRoundData;
        /// <summary>
        /// Action being played; it is always the head of m_currRoundData's action list.
        /// </summary>
        private ActionData              m_currActionData;
        /// <summary>
        /// In single and multi-target attacks this indexes the action's target list; in rocket
        /// attacks it is a formation position on the target camp. StartPlayingAction resets it to 0
        /// for each action.
        /// </summary>
        private uint                    m_targetIndex;
        /// <summary>
        /// Playback queue built from copies of the report data; finished rounds and actions are
        /// removed from these copies, not from BattleReportData's lists.
        /// </summary>
        private List<RoundData>         m_roundDataList = new List<RoundData>();
        /// <summary>
        /// Fight timing settings, read once when the queue is built.
        /// </summary>
        private FightSystemInfo         m_fightSystemInfo;
        /// <summary>
        /// Set by Init; StopPlayBattleReport does nothing until Init has run.
        /// </summary>
        private bool                    m_created = false;

        /// <summary>
        /// Builds the playback queue and schedules the start of playback; it must be called before
        /// anything is played or stopped.
        /// </summary>
        public void Init()
        {
            InitFightExpression();

            m_created = true;
        }

        /// <summary>
        /// Empties the current action's targets, the current round's actions and the round queue,
        /// then cancels all five method names this class schedules, so no pending step runs on the
        /// emptied data.
        /// </summary>
        public void StopPlayBattleReport()
        {
            if (m_created)
            {
                if (m_currActionData != null)
                {
                    m_currActionData.GetTargerDataList().Clear();
                }
                if (m_currRoundData != null)
                {
                    m_currRoundData.GetActionDataList().Clear();
                }
                m_roundDataList.Clear();

                CancelInvoke("PlayingBattleReport");
                CancelInvoke("NextAction");
                CancelInvoke("AttackMultiTarget");
                CancelInvoke("RocketAttackMultiTarget");
                CancelInvoke("EndBattleReport");
            }
        }

        /// <summary>
        /// 初始化战报表现
        /// </summary>
        private void InitFightExpression()
        {
            // Cleared first so a second Init does not append to the rounds left from an earlier
            // report.
            m_roundDataList.Clear();

            // Deep copy, field by field, of each round, action and target, so playback can remove
            // entries without touching the source lists.
            foreach (RoundData roundData in Singleton<BattleReportData>.Instance.GetRoundDataList())
            {
                RoundData tempRoundData = new RoundData();
                tempRoundData.RoundIndex = roundData.RoundIndex;
                foreach (ActionData actionData in roundData.GetActionDataList())
                {
                    ActionData tempActionData = new ActionData();
                    tempActionData.ID = actionData.ID;
                    tempActionData.PosIndex = actionData.PosIndex;
                    foreach (TargerData targetData in actionData.GetTargerDataList())
                    {
                        TargerData tempTargetData = new TargerData();
                        tempTargetData.PosIndex = targetData.PosIndex;
                        tempTargetData.Hurt = targetData.Hurt;
                        tempTargetData.HurtType = targetData.HurtType;
                        tempTargetData.SurplusCount = targetData.SurplusCount;
                        tempTargetData.SurplusHp = targetData.SurplusHp;

                        tempActionData.GetTargerDataList().Add(tempTargetData);
                    }

                    tempRoundData.GetActionDataList().Add(tempActionData);
                }

                m_roundDataList.Add(tempRoundData);
            }

            m_fightSystemInfo = Singleton<ConfigManager>.Instance.FightSystemConfig.GetInfo();

            // The first step runs after FightStartDelayTime seconds.
            InvokeRepeating("PlayingBattleReport", (float)m_fightSystemInfo.FightStartDelayTime, 0.0f);
        }

        /// <summary>
        /// 开始播放战报表现
        /// </summary>
        private void PlayingBattleReport()
        {
            // Cancels its own pending Invoke, so the scheduled call runs only once; the other
            // scheduled methods use the same pattern.
            CancelInvoke("PlayingBattleReport");

            if (m_roundDataList.Count == 0)
            {
                Output.Error("FightExpression PlayingBattleReport() m_roundDataList data error!");
            }

            // Starts at the head of the first round; the error log above does not stop this
            // indexing.
            m_currRoundData = m_roundDataList[0];
            List<ActionData> actionDataList = m_currRoundData.GetActionDataList();
            if (actionDataList.Count == 0)
            {
                Output.Error("FightExpression PlayingBattleReport() actionDataList data error!");
            }

            m_currActionData = actionDataList[0];

            StartPlayingAction();
        }

        /// <summary>
        /// 开始播放操作表现
        /// </summary>
        private void StartPlayingAction()
        {
            // Rewinds the target cursor before the chosen attack reads it.
            m_targetIndex = 0;

            // Held as a float because it also feeds the delay formula below.
            float multiTargetCount = m_currActionData.GetTargerDataList().Count;
            TankFightInfo attackTankInfo = GetAttackTankInfo();
            // Tank type 4 always takes the rocket path, whatever the target count. For any other
            // type with zero targets, no attack branch runs, but the pre-skill call still happens
            // and NextAction is still scheduled.
            if (attackTankInfo.type == 4)                   // 火箭炮单独处理
            {
                RocketAttack();
            }
            else if (multiTargetCount == 1.0f)              // 单目标表现
            {
                AttackSingleTarget();
            }
            else if (multiTargetCount > 1.0f)              // 多目标表现
            {
                AttackMultiTarget();
            }

            // Finds the attacker on the stage from its camp and the action's position.
            FightTank attackTank = Singleton<FightTankManager>.Instance.GetTank(GetAttackTankCampType(), m_currActionData.PosIndex);
            // 技能攻击前表现
            attackTank.PreSkillAttack(m_currActionData.GetTargerDataList());

            // 获取命中时间、攻击间隔、主动移动到目标时间、切换攻击操作间隔
            TankFightInfo tankInfo = GetAttackTankInfo();
            float hitTargetTime = (float)tankInfo.hitTargetTime;
            float attackInterval = (float)tankInfo.attackInterval;
            // Stays 0 for rockets, so their delay holds no travel time.
            float directToTargetTime = 0.0f;
            if (tankInfo.type != 4)
            {
                FightSystemInfo fightSystemInfo = Singleton<ConfigManager>.Instance.FightSystemConfig.GetInfo();
                directToTargetTime = (float)fightSystemInfo.DirectToTargetTime;
            }
            float attackAlternateInterval = (float)m_fightSystemInfo.AttackAlternateInterval;

            // 计算下步攻击操作的延迟
            float nextActionDelayTime = 0.0f;
            // Example for 3 targets, with DirectToTargetTime 0.5, attackInterval 0.2,
            // hitTargetTime 0.4 and AttackAlternateInterval 1.0: 0.5*3 + 2*0.2 + 0.4 + 1.0 = 3.3
            // s. With one target the else branch gives 0.5 + 0.4 + 1.0 = 1.9 s.
            if (multiTargetCount > 1.0f)
            {
                nextActionDelayTime = directToTargetTime * multiTargetCount + (multiTargetCount - 1.0f) * attackInterval + hitTargetTime + attackAlternateInterval;
            }
            else
            {
                nextActionDelayTime = directToTargetTime + hitTargetTime + attackAlternateInterval;
            }

            InvokeRepeating("NextAction", nextActionDelayTime, 0.0f);
        }

        /// <summary>
        /// 单目标攻击逻辑
        /// </summary>
        private void AttackSingleTarget()
        {
            // Reads the target at the cursor; this returns null, after logging, when the cursor is
            // past the list.
            TargerData targerData = GetTargerData(m_targetIndex);

            uint targerTankCampType = GetTargerTankCampType();
            FightTank targerTank = Singleton<FightTankManager>.Instance.GetTank(targerTankCampType, targerData.PosIndex);
            uint attackTankID = GetAttackTankID();

            // When the Conjoined bit is set in HurtType, the target only plays JointDestroy: no
            // attack animation, no hit and no death.
            if ((targerData.HurtType & (uint)HurtType.Conjoined) == (uint)HurtType.Conjoined)       // 联合
            {
                targerTank.JointDestroy(attackTankID);
            }
            else                                                                                    // 非联合
            {
                // 攻击表现
                uint attackTankCampType = GetAttackTankCampType();
                FightTank attackTank = Singleton<FightTankManager>.Instance.GetTank(attackTankCampType, m_currActionData.PosIndex);
                // The attacker's animation gets the attacker's hitTargetTime as its timing
                // argument.
                attackTank.Attack(targerTank, (float)GetAttackTankInfo().hitTargetTime);
                // 目标受击
                targerTank.UnderAttack(attackTankID, targerData);

                // 死亡
                if (targerData.SurplusCount == 0)
                {
                    // A SurplusCount of 0 means nothing is left at that position, so the death
                    // plays right after the hit.
                    targerTank.Death(attackTankID);
                }
            }
        }

        /// <summary>
        /// 多目标攻击逻辑
        /// </summary>
        private void AttackMultiTarget()
        {
            if (IsInvoking("AttackMultiTarget"))
            {
                CancelInvoke("AttackMultiTarget");
            }

            // Hits the target at the cursor, then schedules the next one attackInterval seconds
            // later while targets remain. With 3 targets and an interval of 0.2 s, the hits start
            // at 0, 0.2 and 0.4 s.
            AttackSingleTarget();

            m_targetIndex++;
            if (m_targetIndex < m_currActionData.GetTargerDataList().Count)
            {
                InvokeRepeating("AttackMultiTarget", (float)GetAttackTankInfo().attackInterval, 0.0f);
            }
        }

        /// <summary>
        /// 火箭攻击逻辑
        /// </summary>
        private void RocketAttack()
        {
            // Plays the launch on the attacker, then fires at position 0, the cursor having been
            // reset in StartPlayingAction.
            FightTank attackTank = Singleton<FightTankManager>.Instance.GetTank(GetAttackTankCampType(), m_currActionData.PosIndex);
            attackTank.RocketAttack();

            RocketAttackMultiTarget();
        }

        /// <summary>
        /// 火箭炮多目标攻击逻辑
        /// </summary>
        private void RocketAttackMultiTarget()
        {
            // Fires one rocket at formation position m_targetIndex on the enemy camp. Cases: a
            // dead tank gets a wreckage blast, effect 7 and a rocket to the node. A live tank gets
            // the hit and death from the target entry with the same PosIndex, plus a rocket to its
            // hurt point. An empty position gets effect 7, a rocket to the node and a ground-hit
            // sound.
            if (IsInvoking("RocketAttackMultiTarget"))
            {
                CancelInvoke("RocketAttackMultiTarget");
            }

            uint targerTankCampType = GetTargerTankCampType();
            FightTank attackTank = Singleton<FightTankManager>.Instance.GetTank(GetAttackTankCampType(), m_currActionData.PosIndex);

            // 攻击表现
            TankFightInfo tankFightInfo = GetAttackTankInfo();
            if (Singleton<FightTankManager>.Instance.HaveTank(targerTankCampType, m_targetIndex))
            {
                FightTank targetTank = Singleton<FightTankManager>.Instance.GetTank(targerTankCampType, m_targetIndex);
                uint attackTankID = GetAttackTankID();
                if (targetTank.IsDeath)
                {
                    // 有坦克死亡了，爆炸失效
                    targetTank.WreckageBomb(attackTankID);

                    // Delay of the effect on the node. Example: hitTargetTime 0.4 and
                    // UnderAttackEffectDelay 0.1 give 0.5 s.
                    float showEffectTime = (float)(GetAttackTankInfo().hitTargetTime + m_fightSystemInfo.UnderAttackEffectDelay);

                    FightFormationNode formationNode = Singleton<FightFormation>.Instance.GetFormationNode(GetTargerTankCampType(), m_targetIndex);
                    formationNode.PlayEffect(7, showEffectTime);

                    // 表现火箭弹
                    Transform muzzleTransform = attackTank.m_model.BindPoints.BindPointMuzzle;
                    Transform targetTransform = formationNode.GetTransform();
                    Singleton<BallisticManager>.Instance.LaunchBullet((uint)BallisticType.Rocket, muzzleTransform, targetTransform, (float)tankFightInfo.hitTargetTime, 0.0f);
                }
                else
                {
                    List<TargerData> targerDataList = m_currActionData.GetTargerDataList();
                    // When no target entry matches this position, nothing plays for the live tank.
                    foreach (TargerData targerData in targerDataList)
                    {
                        if (targerData.PosIndex == m_targetIndex)
                        {
                            // 目标受击
                            targetTank.UnderAttack(attackTankID, targerData);

                            // 死亡
                            if (targerData.SurplusCount == 0)
                            {
                                targetTank.Death(attackTankID);
                            }

                            // 表现火箭弹
                            Transform muzzleTransform = attackTank.m_model.BindPoints.BindPointMuzzle;
                            Transform targetTransform = targetTank.m_model.BindPoints.BindPointHurt;
                            Singleton<BallisticManager>.Instance.LaunchBullet((uint)BallisticType.Rocket, muzzleTransform, targetTransform, (float)tankFightInfo.hitTargetTime, 0.0f);
                            break;
                        }
                    }
                }
            }
            else
            {
                float showEffectTime = (float)(GetAttackTankInfo().hitTargetTime + m_fightSystemInfo.UnderAttackEffectDelay);

                FightFormationNode formationNode = Singleton<FightFormation>.Instance.GetFormationNode(GetTargerTankCampType(), m_targetIndex);
                formationNode.PlayEffect(7, showEffectTime);

                // 表现火箭弹
                Transform muzzleTransform = attackTank.m_model.BindPoints.BindPointMuzzle;
                Transform targetTransform = formationNode.GetTransform();
                Singleton<BallisticManager>.Instance.LaunchBullet((uint)BallisticType.Rocket, muzzleTransform, targetTransform, (float)tankFightInfo.hitTargetTime, 0.0f);

                // 空地被击中的音效
                SoundInfo soundInfo = Singleton<ConfigManager>.Instance.SoundConfig.GetInfo();
                Singleton<SoundManager>.Instance.PlayOther(soundInfo.tankHit, showEffectTime);
            }

            // Moves on one position per attackInterval until AttackTargetMaxCount positions are
            // covered. Example: a maximum of 6 covers positions 0 to 5.
            m_targetIndex++;

            if (m_targetIndex < m_fightSystemInfo.AttackTargetMaxCount)
            {
                InvokeRepeating("RocketAttackMultiTarget", (float)GetAttackTankInfo().attackInterval, 0.0f);
            }
        }

        /// <summary>
        /// 获取攻击坦克ID
        /// </summary>
        /// <returns></returns>
        private uint GetAttackTankID()
        {
            // Chooses the troop list of the camp whose ID matches the acting side's ID (attacker,
            // else defender). It then searches that list for the acting position and returns 0 if
            // no troop sits there.
            List<BattleTroopData> battleTroopDataList = null;
            BattleCampData attackData = Singleton<BattleReportData>.Instance.AttackerData;
            if (m_currActionData.ID == attackData.ID)
            {
                // 攻击者
                battleTroopDataList = attackData.GetBattleTroopDataList();
            }
            else
            {
                // 防守者
                BattleCampData defenserData = Singleton<BattleReportData>.Instance.DefenserData;
                battleTroopDataList = defenserData.GetBattleTroopDataList();
            }

            uint tankID = 0;
            foreach (BattleTroopData battleTroopData in battleTroopDataList)
            {
                if (m_currActionData.PosIndex == battleTroopData.PosIndex)
                {
                    tankID = battleTroopData.TankID;
                    break;
                }
            }

            return tankID;
        }

        /// <summary>
        /// 获取攻击坦克战斗数据
        /// </summary>
        /// <returns></returns>
        private TankFightInfo GetAttackTankInfo()
        {
            // Recomputed on every call; the tank ID is looked up, then its fight config is read.
            uint attackTankID = GetAttackTankID();
            return Singleton<ConfigManager>.Instance.TankFightConfig.GetInfo(attackTankID);
        }

        /// <summary>
        /// 获取攻击坦克所在的阵营类型
        /// </summary>
        /// <returns></returns>
        private uint GetAttackTankCampType()
        {
            // The acting side is the attacker only when the action's ID equals the attacker's ID;
            // any other ID counts as the defender.
            BattleCampData attackData = Singleton<BattleReportData>.Instance.AttackerData;
            if (m_currActionData.ID == attackData.ID)
            {
                return (uint)CampType.Attacker;
            }
            else
            {
                return (uint)CampType.Defenser;
            }
        }

        /// <summary>
        /// 获取目标坦克所在的阵营类型
        /// </summary>
        /// <returns></returns>
        private uint GetTargerTankCampType()
        {
            // Always the camp opposite the one GetAttackTankCampType returns.
            BattleCampData attackData = Singleton<BattleReportData>.Instance.AttackerData;
            if (m_currActionData.ID == attackData.ID)
            {
                return (uint)CampType.Defenser;
            }
            else
            {
                return (uint)CampType.Attacker;
            }
        }

        /// <summary>
        /// 获取目标数据
        /// </summary>
        /// <param name="targetIndex"></param>
        /// <returns></returns>
        private TargerData GetTargerData(uint targetIndex)
        {
            // Valid indices are 0 to Count-1; anything past that logs an error and returns null.
            List<TargerData> targerDataList = m_currActionData.GetTargerDataList();
            if (targetIndex < targerDataList.Count)
            {
                return targerDataList[(int)targetIndex];
            }
            else
            {
                Output.Error("FightExpression.GetTargerData() TargerDataList index " + targetIndex + " does not exist!");
                return null;
            }
        }

        /// <summary>
        /// 下个操作
        /// </summary>
        private void NextAction()
        {
            // Cancels its own Invoke so it runs once per schedule.
            CancelInvoke("NextAction");

            List<ActionData> actionDataList = m_currRoundData.GetActionDataList();
            // More than one entry means another action follows the current head. The finished head
            // is removed and the new head plays. The last action stays in the list when play moves
            // to the next round.
            if (actionDataList.Count > 1)       // 回合内的下个操作
            {
                actionDataList.RemoveAt(0);
                m_currActionData = actionDataList[0];

                StartPlayingAction();
            }
            else                                // 新的回合
            {
                NextRound();
            }
        }

        /// <summary>
        /// 下个回合
        /// </summary>
        private void NextRound()
        {
            // As in NextAction, the finished round is removed only when another follows. Once only
            // the last round is left, the end is scheduled after FightEndDelayTime.
            if (m_roundDataList.Count > 1)
            {
                m_roundDataList.RemoveAt(0);
                m_currRoundData = m_roundDataList[0];
                List<ActionData> actionDataList = m_currRoundData.GetActionDataList();
                if (actionDataList.Count == 0)
                {
                    // The log does not stop the indexing on the next line.
                    Output.Error("FightExpression NextRound() actionDataList data error!");
                }

                m_currActionData = actionDataList[0];

                StartPlayingAction();
            }
            else
            {
                InvokeRepeating("EndBattleReport", (float)m_fightSystemInfo.FightEndDelayTime, 0.0f);
            }
        }

        /// <summary>
        /// 结束播放战报表现
        /// </summary>
        private void EndBattleReport()
        {
            CancelInvoke("EndBattleReport");
            // Hands control back to the fight UI.
            Singleton<UIManager>.Instance.FightUI.EndBattle();
        }
    }
}
