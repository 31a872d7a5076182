/*
 * One land parcel: name, allowed build types, required center level, uint flags, and icon.
 */
namespace Config
{
    public class BuildingLandParcelInfo
    {
        public uint ID;
        public string Name;
        public uint CanBuildTypes;
        public uint ReqCenterLevel;
        public uint CanUpgrade;
        public uint IsOpen;
        public uint IsShowLvl;
        public string Icon;
    }
}
