/*
 * Per tank ID: front fire, back fire and hurt values.
 */
namespace Config
{
    public class TankEffectInfo
    {
        public uint ID;
        public uint OpenFireFront;
        public uint OpenFireBack;
        public uint Hurt;
    }
}
