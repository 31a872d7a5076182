/*
 * Server states numbered 0 to 4, where New is 0 and so the default value.
 */
namespace UILogic
{
    public enum EServerState
    {
        New = 0,
        Green = 1,
        Orange = 2,
        Red = 3,
        Gray = 4
    }
}
