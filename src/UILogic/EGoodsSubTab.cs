/*
 * Four sub-tabs numbered 1 to 4, mirroring the names and values of EFilterType.
 */
namespace UILogic
{
    public enum EGoodsSubTab
    {
        Res = 1,
        Battle,
        Box,
        Other
    }
}
