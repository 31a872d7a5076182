/*
 * Per building type: name, icon, count and level caps, and the CanRemove flag.
 */
namespace Config
{
    public class BuildingSumInfo
    {
        public uint ID;
        public string name;
        public string icon;
        public uint MaxCount;
        public uint MaxLevel;
        public uint CanRemove;
    }
}
