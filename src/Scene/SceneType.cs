/*
 * Scene kinds where Null is 0, so a default SceneType equals Null.
 */
namespace Scene
{
    public enum SceneType
    {
        Null,
        Base,
        Warehouse,
        World,
        Fight01,
        Fight02,
        Fight03
    }
}
