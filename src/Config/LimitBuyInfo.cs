/*
 * Pairs an ID with a raw string of props to get.
 */
using LitJson;

namespace Config
{
    public class LimitBuyInfo
    {
        public uint ID;
        public string GetProp;
    }
}
