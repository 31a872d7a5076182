/*
 * Describes producing one item: VIP, item, crystal and time costs, and the item and count made.
 */
using UnityEngine;
using Config;
using LitJson;
using Common;

namespace Config
{
    public class ProducePropInfo
    {
        public uint Idx;
        public uint ReqVip;
        public string ReqItem;
        public uint ReqCrys;
        public uint ReqTime;
        public uint ItemID;
        public uint ItemCount;
    }
}
