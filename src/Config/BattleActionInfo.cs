/*
 * Holds a camp, a position index and a raw target data string.
 */
using Common;
using UnityEngine;

namespace Config
{
    public class BattleActionInfo
    {
        public uint camp;
        public uint posIndex;
        public string targerData;
    }
}
