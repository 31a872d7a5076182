/*
 * Plain data holders with public string fields for login results, order details and role details;
 * they contain no logic.
 */
using UnityEngine;

namespace Plugin
{
    public class QuickLoginData
    {
        public string PlayerId;

        public string Token;

        public string ChannelId;
    }

    /// <summary>
    /// price, amount and count are strings like every other field, so numbers must be formatted
    /// before they are stored.
    /// </summary>
    public class QuickOrderInfo
    {
        public string goodsID;

        public string goodsName;

        public string goodsDesc;

        public string quantifier;

        public string cpOrderID;

        public string callbackUrl;

        public string extrasParams;

        public string price;

        public string amount;

        public string count;
    }

    public class QuickRoleInfo
    {
        public string serverID;

        public string serverName;

        public string gameRoleID;

        public string gameRoleName;

        public string gameRoleLevel;

        public string gameRoleBalance;

        public string vipLevel;

        public string partyName;
    }
}
