/*
 * One set of fight tuning values. It holds an integer round cap and target cap, then double
 * delays, durations and intervals for attacks, hit reactions, wreckage, rocket craters, turning
 * toward targets, and formation offset.
 */
using Common;
using LitJson;

namespace Config
{
    public class FightSystemInfo
    {
        public int FightMaxRound;
        public uint AttackTargetMaxCount;
        public double FightStartDelayTime;
        public double FightEndDelayTime;
        public double AttackAlternateInterval;
        public double UnderAttackAnimationDelay;
        public double UnderAttackCountChangeDelay;
        public double UnderAttackHurtTextDelay;
        public double UnderAttackEffectDelay;
        public double UnderAttackRestraintDelay;
        public double WreckageRemainDelay;       
        public double WreckageFadeoutTime;
        public double RocketCraterVanishTime;
        public double DirectToTargetTime;
        public double RecoveryDirTime;
        public double RecoveryDirDelay;
        public double FormationOffset;
    }
}
