/*
 * Table list of guild science items that adds no behaviour of its own.
 */
using UnityEngine;


namespace UILogic
{
    public class GuildScienceTable : TableList<UIGuildScienceItem>
    {
    }
}
