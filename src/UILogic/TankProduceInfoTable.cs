using UnityEngine;


namespace UILogic
{
    /// <summary>
    /// A table list made of UITankProduceInfoItem rows.
    /// </summary>
    public class TankProduceInfoTable : TableList<UITankProduceInfoItem>
    {
    }
}
