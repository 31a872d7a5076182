/*
 * Six help categories numbered 1 to 6, so zero names no member.
 */
namespace UILogic
{
    //帮助选择类型
    public enum EHelpType
    {
        Recharge = 1,
        Role,
        Building,
        Buff,
        Feature,
        FAQ
    }
}
