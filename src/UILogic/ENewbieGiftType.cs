/*
 * Gift types with gaps in the numbering: None=0, then 1, 9 and 10.
 */
namespace UILogic
{
    public enum ENewbieGiftType
    {
        None = 0,
        PowerSupplyTips = 1,
        NewbieBigGift = 9,
        PowerSupplyGift = 10,   //电源即将耗尽的礼包
    }
}
