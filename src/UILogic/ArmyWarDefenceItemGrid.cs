using UnityEngine;


namespace UILogic
{
    /// <summary>
    /// A grid list made of UIArmyWarDefenceItem items.
    /// </summary>
    public class ArmyWarDefenceItemGrid : GridList<UIArmyWarDefenceItem>
    {
    }
}
