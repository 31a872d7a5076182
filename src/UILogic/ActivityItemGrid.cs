using UnityEngine;


namespace UILogic
{
    /// <summary>
    /// A grid list made of UIActivityItem items.
    /// </summary>
    public class ActivityItemGrid : GridList<UIActivityItem>
    {
    }
}
