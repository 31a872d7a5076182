/*
 * Per id: model type, model prefab and track trail prefab.
 */
namespace Config
{
    public class TankModelInfo
    {
        public uint id;
        public uint modelType;
        public string modelPrefab;
        public string trackTrailPrefab;
    }
}
