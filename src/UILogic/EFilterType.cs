/*
 * Four filters numbered 1 to 4, with the same names and values as EGoodsSubTab.
 */
namespace UILogic
{
    public enum EFilterType
    {
        Res = 1,    //资源物品
        Battle, //军团物品
        Box,
        Other
    }
}
