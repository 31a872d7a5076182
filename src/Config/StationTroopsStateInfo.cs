/*
 * Describes one troop state's name, description, background and colour strings.
 */
using LitJson;

namespace Config
{
    public class StationTroopsStateInfo
    {
        public uint Type;
        public string Name;
        public string Desc;
        public string Background;
        public string Colour;
    }
}
