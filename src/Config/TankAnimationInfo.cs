/*
 * Names the fire, death, ready and damage animations for one tank ID.
 */
namespace Config
{
    public class TankAnimationInfo
    {
        public uint ID;
        public string OpenFireBodyAnimation;
        public string OpenFireBarrelAnimation;
        public string DeathAnimation;
        public string ReadyAttack;
        public string Damage;
    }
}
