using UnityEngine;


namespace UILogic
{
    /// <summary>
    /// A grid list made of UIPracticeChallengeItem items.
    /// </summary>
    public class PracticeChallengeGrid : GridList<UIPracticeChallengeItem>
    {
    }
}
