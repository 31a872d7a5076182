/*
 * Per role level: required experience and soldier number.
 */
using Common;
using LitJson;

namespace Config
{
    public class RoleLevelInfo
    {
        public int Lvl;
        public int ReqExp;
        public int SoldierNum;
    }
}
