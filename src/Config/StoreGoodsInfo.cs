/*
 * Pairs a goods id with its unsigned store type.
 */
namespace Config
{
    public class StoreGoodsInfo
    {
        public uint id;             //ID
        public uint type;           //类型
    }
}
