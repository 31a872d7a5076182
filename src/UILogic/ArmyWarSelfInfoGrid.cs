using UnityEngine;


namespace UILogic
{
    /// <summary>
    /// A grid list made of UIArmyWarSelfInfoItem items.
    /// </summary>
    public class ArmyWarSelfInfoGrid : GridList<UIArmyWarSelfInfoItem>
    {
    }
}
