/*
 * Places one resource cell: type, unlock level, position and rotation as six doubles, and a prefab
 * name.
 */
namespace Config
{
    public class ResAreaBuildingInfo
    {
        public uint ResCellID;
        public uint CellType;
        public uint UnlockLevel;
        public double PositionX;
        public double PositionY;
        public double PositionZ;
        public double RotationX;
        public double RotationY;
        public double RotationZ;
        public string BasePrefab;
    }
}
