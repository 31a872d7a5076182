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

    /// <summary>
    /// EResStoreType.None (不需要仓库资源) and EResStoreType.Default (a depot row not filled yet) are 0,
    /// outside the enum's values, so that Enum.GetValues (the depot's rows) starts at Gold.
    /// </summary>
    public static class EResStoreTypeValues
    {
        extension(EResStoreType)
        {
            public static EResStoreType None
            {
                get { return 0; }
            }

            public static EResStoreType Default
            {
                get { return 0; }
            }
        }
    }
}
