/*
 * Places a count of one tank ID at a camp position.
 */
using Common;
using UnityEngine;

namespace Config
{
    public class BattleTroopInfo
    {
        public uint camp;
        public uint posIndex;
        public uint tankID;
        public uint tankCount;
    }
}
