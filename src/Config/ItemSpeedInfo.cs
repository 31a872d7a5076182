/*
 * Holds one speed item's ID, name and unsigned type.
 */
using LitJson;

namespace Config
{
    public class ItemSpeedInfo
    {
        public uint ID;
        public string Name;
        public uint Type;
    }
}
