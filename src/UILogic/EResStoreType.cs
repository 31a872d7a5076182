namespace UILogic
{
    public enum EResStoreType
    {
        /// <summary>
        /// Starts at 1; DU is 6.
        /// </summary>
        Gold = 1,
        Amethyst,
        Iron,
        HeavyOil,
        Nickel,
        DU
    }
}
