/*
 * Per scene type, whether to create models and which prefab to use.
 */
namespace Config
{
    public class SceneInfo
    {
        public uint SceneType;
        public bool CreateModels;
        public string ModelsPrefab;
    }
}
