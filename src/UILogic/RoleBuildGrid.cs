using UnityEngine;


namespace UILogic
{
    /// <summary>
    /// A grid list made of UIBuildItem items.
    /// </summary>
    public class RoleBuildGrid : GridList<UIBuildItem>
    {
    }
}
