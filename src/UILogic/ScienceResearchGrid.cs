using UnityEngine;


namespace UILogic
{
    /// <summary>
    /// A grid list made of UIResearchItem items.
    /// </summary>
    public class ScienceResearchGrid : GridList<UIResearchItem>
    {
    }
}
