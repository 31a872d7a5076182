/*
 * Holds one red bag reward: a raw items string plus gold.
 */
using Common;
using UnityEngine;
using Config;
namespace Config
{
    public class RedBagRewardInfo
    {
        public uint Id;
        public string Items;
        public uint Gold;
    }    
}
