/*
 * Two tabs, Lead=1 and Help=2, so zero names no tab.
 */
namespace UILogic
{
    public enum EHelpTab
    {
        Lead = 1,
        Help
    }
}
