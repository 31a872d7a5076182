/*
 * Holds one red bag item with an unsigned CanUse flag.
 */
using Common;
using UnityEngine;
using Config;
namespace Config
{
    public class RedBagItemInfo
    {
        public uint Id;
        public string Name;
        public uint CanUse;
    }    
}
