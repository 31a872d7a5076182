/*
 * Holds the icon, title and description for one world building.
 */
namespace Config
{
    public class WorldBuildingDescInfo
    {
        public string Icon;
        public string Title;
        public string Desc;
    }
}
