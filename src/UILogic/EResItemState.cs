namespace UILogic
{
    public enum EResItemState
    {
        /// <summary>
        /// Starts at 1; 0 is not a valid state.
        /// </summary>
        Lock = 1,
        Idle,
        AlreadyBuild
    }
}
