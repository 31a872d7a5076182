using UnityEngine;


namespace UILogic
{
    /// <summary>
    /// A grid list made of UIPracticeRankingItem items.
    /// </summary>
    public class PracticeRankingGrid : GridList<UIPracticeRankingItem>
    {
    }
}
