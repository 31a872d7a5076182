/*
 * Required experience for each prestige level.
 */
using Common;
using LitJson;

namespace Config
{
    public class PrestigeInfo
    {
        public uint PrestigeLvl;
        public int ReqExp;
    }
}
