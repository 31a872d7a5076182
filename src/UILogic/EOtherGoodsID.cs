/*
 * Three ids, Exp=1, Prestige=2 and GuildExp=3, so zero names none.
 */
namespace UILogic
{
    public enum EOtherGoodsID
    {
        Exp = 1,
        Prestige = 2,
        GuildExp
    }

}
