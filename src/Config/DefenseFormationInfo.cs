/*
 * One defense formation slot by index, with position and rotation as separate double components.
 */
using Common;
using LitJson;

namespace Config
{
    public class DefenseFormationInfo
    {
        public uint index;
        public double positionX;
        public double positionY;
        public double positionZ;
        public double rotationX;
        public double rotationY;
        public double rotationZ;
    }
}
