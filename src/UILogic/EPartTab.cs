/*
 * Three tabs numbered 1 to 3, so zero names no tab.
 */
namespace UILogic
{
    public enum EPartTab
    {
        Part = 1,
        SupplyLines,
        Depot
    }
}
