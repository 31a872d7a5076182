/*
 * Three tabs numbered 1 to 3, so zero names no tab.
 */
namespace UILogic
{
    public enum ERoleInfoTab
    {
        Details = 1,
        Skill,
        Build
    }
}
