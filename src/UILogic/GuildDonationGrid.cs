using UnityEngine;


namespace UILogic
{
    /// <summary>
    /// A grid list made of UIGuildDonationItem items.
    /// </summary>
    public class GuildDonationGrid : GridList<UIGuildDonationItem>
    {
    }
}
