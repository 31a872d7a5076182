using UnityEngine;


namespace UILogic
{
    /// <summary>
    /// A grid list made of UIBossWarRewardItem items.
    /// </summary>
    public class BossWarRewardGrid : GridList<UIBossWarRewardItem>
    {
    }
}
