namespace UILogic
{
    public enum ESellType
    {
        /// <summary>
        /// BothSell = 3 equals MallSell | StoreSell, so bit tests work.
        /// </summary>
        NotSell = 0,    //不可出售
        MallSell = 1,   //商店出售
        StoreSell = 2,  //军事商店出售
        BothSell = 3    //商店和军事商店出售
    }
}
