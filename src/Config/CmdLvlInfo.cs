/*
 * Per captain level: soldier number, upgrade rate and required role level.
 */
using Common;
using LitJson;

namespace Config
{
    public class CmdLvlInfo
    {
        public uint CaptainLvl;
        public int SoldierNum;
        public double UpgradeRate;
        public int ReqRoleLvl;
    }
}
