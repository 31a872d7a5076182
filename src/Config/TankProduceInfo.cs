/*
 * Cost of producing a tank: ReqFactLvl, five resource amounts, and time.
 */
using Common;
using LitJson;

namespace Config
{
    public class TankProduceInfo
    {
        public uint ID;
        public uint ReqFactLvl;
        public uint ReqIron;
        public uint ReqOil;
        public uint ReqLead;
        public uint ReqTi;
        public uint ReqCrys;
        public uint ReqTime;
    }
}
