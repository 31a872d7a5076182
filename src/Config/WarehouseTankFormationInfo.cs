/*
 * One warehouse tank slot by id, with position and rotation as separate double components.
 */
using Common;
using LitJson;

namespace Config
{
    public class WarehouseTankFormationInfo
    {
        public uint id;
        public double positionX;
        public double positionY;
        public double positionZ;

        public double rotationX;
        public double rotationY;
        public double rotationZ;
    }
}
