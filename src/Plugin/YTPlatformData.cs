using Common;
using UnityEngine;
using Data;
using Config;

namespace Plugin
{
    public class YTLoginData
    {
        /// <summary>
        /// (可选)游戏角色ID
        /// </summary>
		public string username;
    }

    /// <summary>
    /// Every field is a string, so price and ids have to be converted before they are filled in.
    /// </summary>
    public class YTPayData
    {
        /// <summary>
        /// 商品价格
        /// </summary>
		public string money;

        /// <summary>
		/// 商品名称
		/// </summary>
        public string productName;

        /// <summary>
		/// 商品描述
		/// </summary>
        public string productDesc;

        /// <summary>
		/// (必选)游戏角色ID
		/// </summary>
        public string roleID;

        /// <summary>
        /// (必选)服务器ID
        /// </summary>
        public string serverID;

        /// <summary>
        /// Free-form extra parameters sent along with the order.
        /// </summary>
        public string extrasParams;
    }
}
