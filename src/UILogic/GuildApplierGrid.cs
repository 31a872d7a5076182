using UnityEngine;


namespace UILogic
{
    /// <summary>
    /// A grid list made of UIGuildApplierItem items.
    /// </summary>
    public class GuildApplierGrid : GridList<UIGuildApplierItem>
    {
    }
}
