using UnityEngine;


namespace UILogic
{
    /// <summary>
    /// A grid list made of UIRepairTankItem items.
    /// </summary>
    public class EmbattleRepairGrid : GridList<UIRepairTankItem>
    {
    }
}
