using UnityEngine;


namespace UILogic
{
    /// <summary>
    /// A grid list made of UIPracticeRecordItem items.
    /// </summary>
    public class PracticeRecordGrid : GridList<UIPracticeRecordItem>
    {
    }
}
