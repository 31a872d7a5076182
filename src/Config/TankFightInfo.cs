/*
 * Per tank id and type: hit target time and attack interval.
 */
namespace Config
{
    public class TankFightInfo
    {
        public uint id;
        public uint type;
        public double hitTargetTime; // 飞行时间
        public double attackInterval; // 攻击间隔
    }
}
