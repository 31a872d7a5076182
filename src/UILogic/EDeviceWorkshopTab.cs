/*
 * Three tabs numbered 1 to 3, so zero names no tab.
 */
namespace UILogic
{
    public enum EDeviceWorkshopTab
    {
        Build = 1,
        Create,
        Production
    }
}
