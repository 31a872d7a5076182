/*
 * Maps a tank type to its slot icon name.
 */
using LitJson;

namespace Config
{
    public class SlotIconInfo
    {
        public uint TankType;
        public string Icon;
    }
}
