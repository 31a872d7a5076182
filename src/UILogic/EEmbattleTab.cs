/*
 * Three tabs numbered 1 to 3, so zero names no tab.
 */
namespace UILogic
{
    public enum EEmbattleTab
    {
        SetArmy = 1,
        PerformTask,
        RepairTank
    }
}
