/*
 * One fight formation slot per index and camp, with position and rotation as double components.
 */
namespace Config
{
    public class FightFormationInfo
    {
        public uint index;
        public uint camp;
        public double positionX;
        public double positionY;
        public double positionZ;
        public double rotationX;
        public double rotationY;
        public double rotationZ;
    }
}
