using UnityEngine;


namespace UILogic
{
    /// <summary>
    /// A grid list made of UIProductionTankItem items.
    /// </summary>
    public class ProductionTankGrid : GridList<UIProductionTankItem>
    {
    }
}
