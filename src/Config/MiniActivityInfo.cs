/*
 * Holds one mini activity's title, description and raw items string.
 */
namespace Config
{
    public class MiniActivityInfo
    {
        public uint Idx;
        public string title;
        public string desc;
        public string Items;
    }
}
