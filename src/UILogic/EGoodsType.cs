/*
 * Goods kinds with explicit values from 0 to 8; Unknown is 0, so an unset EGoodsType reads as
 * Unknown.
 */
namespace UILogic
{
    public enum EGoodsType
    {
        Unknown = 0,
        Prop = 1,
        Tank = 2,
        Gold = 3,
        Box = 4,   //箱子类型,打开之后有坦克
        Prestige = 5, //声望
        Exp = 6,     //经验
        GuildExp = 7,   //军团经验
        ResType = 8     //资源类型
    }
}
