namespace Plugin
{
    /// <summary>
    /// Pay request the TTZ (Guu) channel SDK takes as JSON.
    /// </summary>
    public class GuuPayData
    {
        /// <summary>
        /// 商品价格
        /// </summary>
        public string price;

        /// <summary>
        /// 商品名称
        /// </summary>
        public string productName;

        /// <summary>
        /// 商品描述
        /// </summary>
        public string productDesc;

        /// <summary>
        /// 透传参数(PayCallBackInfo的JSON)
        /// </summary>
        public string extReserved;
    }
}
