/*
 * Mail kinds from 0 to 3; Send is 0 and so the default, unlike ECheckMailType where Send is 2.
 */
namespace UILogic
{
    public enum EMailType
    {
        Send = 0,
        Accept = 1,
        Report = 2,
        Unknown = 3
    }
}
