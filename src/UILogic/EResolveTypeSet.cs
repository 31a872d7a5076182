/*
 * Levels with power-of-two values, so combined values stay distinct, for example Lv1|Lv3 = 5.
 */
namespace UILogic
{
    public enum EResolveTypeSet
    {
        Lv1 = 1,
        Lv2 = 2,
        Lv3 = 4
    }
}
