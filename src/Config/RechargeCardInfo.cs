/*
 * Describes one recharge card: name, price, bought gold and bonus gold.
 */
using Common;
using UnityEngine;
using Config;

namespace Config
{
    public class RechargeCardInfo
    {
        public uint Idx;
        public string Name;
        public uint RMB;
        public uint BuyGold;
        public uint AwardGold;
    }
}
