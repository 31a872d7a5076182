/*
 * Describes one refit: factory level, five resource costs and time, then the tank ID and count it
 * yields.
 */
using Common;
using UnityEngine;

namespace Config
{
    public class TankRefitInfo
    {
        public uint ID;
        public uint ReqFactLvl;
        public uint ReqIron;
        public uint ReqOil;
        public uint ReqLead;
        public uint ReqTi;
        public uint ReqCrys;
        public uint ReqTime;
        public uint RefitTankID;
        public uint RefitTankCount;
    }
}
