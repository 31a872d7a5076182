/*
 * Two kinds, Accept=1 and Send=2, which differ from EMailType's Send=0 and Accept=1.
 */
namespace UILogic
{
    public enum ECheckMailType
    {
        Accept = 1,
        Send
    }
}
