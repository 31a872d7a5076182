using UnityEngine;


namespace UILogic
{
    /// <summary>
    /// A grid list made of UIArmyWarBuffItem items.
    /// </summary>
    public class ArmyWarBuffGrid : GridList<UIArmyWarBuffItem>
    {
    }
}
