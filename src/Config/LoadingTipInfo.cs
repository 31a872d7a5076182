/*
 * Holds one loading tip text under its index.
 */
using LitJson;

namespace Config
{
    public class LoadingTipInfo
    {
        public uint id;                                          //索引值
        public string loadingTips;
    }
}
