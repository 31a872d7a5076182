/*
 * Two tabs, Bag=1 and Mall=2, so zero names no tab.
 */
namespace UILogic
{
    public enum EGoodsTab
    {
        Bag = 1,
        Mall
    }
}
