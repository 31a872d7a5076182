/*
 * Two modes, InGame=1 and NotInGame=2, so zero names neither.
 */
namespace UILogic
{
    public enum EServerListShowType
    {
        InGame = 1,
        NotInGame
    }
}
