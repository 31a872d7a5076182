/*
 * Two kinds, WorldReport=1 and ArmyGroupReport=2, whereas EChatType gives the same names the
 * values 5 and 6.
 */
namespace UILogic
{
    public enum ESendReportChatType
    {
        WorldReport = 1,
        ArmyGroupReport
    }
}
