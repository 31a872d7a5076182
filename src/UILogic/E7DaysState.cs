/*
 * Three states numbered 1 to 3, so a default value of 0 names none of them.
 */
namespace UILogic
{
    public enum E7DaysState
    {
        InProgress = 1,
        Award,
        Done
    }
}
