namespace Plugin
{
    /// <summary>
    /// Field names become the JSON keys in the pay extrasParams, so renaming them changes the
    /// payload.
    /// </summary>
    public class PayCallBackInfo
    {
        /// <summary>
        /// 角色ID
        /// </summary>
        public ulong role_id;

        /// <summary>
        /// 服务器ID
        /// </summary>
        public uint server_id;

        /// <summary>
        /// product_id
        /// </summary>
        public uint product_id;
    }
}
