/*
 * Two display members: NotInBagShow=0, which is the default, and InBagShow=1.
 */
namespace UILogic
{
    public enum EGoodsShowType
    {
        NotInBagShow = 0,//不在背包中
        InBagShow = 1    //在背包中
    }
}
