/*
 * Table list of guild member grid items that adds no behaviour of its own.
 */
using UnityEngine;


namespace UILogic
{
    public class GuildMemberTable : TableList<UIGuildMemberGridItem>
    {
    }
}
