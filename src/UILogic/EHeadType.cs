/*
 * Two head types, Boy=1 and Girl=2, so zero names neither.
 */
namespace UILogic
{
    public enum EHeadType
    {
        Boy = 1,
        Girl
    }
}
