/*
 * Delegate that receives a single integer count and returns nothing.
 */
namespace UILogic
{
    public delegate void BuyCountComfirmEvent(int count);
}
