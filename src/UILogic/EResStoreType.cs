namespace UILogic
{
    public enum EResStoreType
    {
        None = 0,       //不需要仓库资源
        Default = None,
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
