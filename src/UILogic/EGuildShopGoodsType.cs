/*
 * Two kinds, Prop=1 and Gem=2, with the same values as EGuildShopTab.
 */
namespace UILogic
{
    public enum EGuildShopGoodsType
    {
        Prop = 1,
        Gem
    }
}
