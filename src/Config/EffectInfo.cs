/*
 * Maps an effect ID to its name and prefab string.
 */
namespace Config
{
    public class EffectInfo
    {
        public uint ID;
        public string Name;
        public string Prefab;
    }
}
