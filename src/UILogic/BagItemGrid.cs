using UnityEngine;


namespace UILogic
{
    /// <summary>
    /// A grid list made of UIBagItem items.
    /// </summary>
    public class BagItemGrid : GridList<UIBagItem>
    {
    }
}
