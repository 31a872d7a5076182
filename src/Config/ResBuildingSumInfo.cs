/*
 * Per resource building type: building and resource names and icons, count and level caps,
 * removability, and four format strings for produce and capacity texts.
 */
namespace Config
{
    public class ResBuildingSumInfo
    {
        public uint ID;
        public string name;
        public string resName;
        public string icon;
        public string resIcon;
        public uint MaxCount;
        public uint MaxLevel;
        public uint CanRemove;
        public string produceFormat;
        public string capacityFormat;
        public string upProduceFormat;
        public string upCapacityFormat;
    }
}
