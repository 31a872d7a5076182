using UnityEngine;


namespace UILogic
{
    /// <summary>
    /// A grid list made of UISkillItem items.
    /// </summary>
    public class RoleSkillGrid : GridList<UISkillItem>
    {
    }
}
