/*
 * Table list of army war result items that adds no behaviour of its own.
 */
using UnityEngine;


namespace UILogic
{
    public class ArmyWarResultTable : TableList<UIArmyWarResultItem>
    {
    }
}
