/*
 * Two kinds, WriteMail=1 and Priv=2, so zero names no member.
 */
namespace UILogic
{
    public enum EFillNameType
    {
        WriteMail = 1,      //撰写邮件
        Priv    //私聊
    }
}
