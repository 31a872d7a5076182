/*
 * Two tabs: Strength=0, which is the default, and Reform=1.
 */
namespace UILogic
{
    public enum EPartStrengthenTab
    {
        Strength = 0,  //强化
        Reform = 1    //改造
    }
}
