/*
 * Holds the id, type and name of one buff goods entry.
 */
namespace Config
{
    public class BuffGoodsInfo
    {
        public uint id;             //ID
        public uint type;           //类型
        public string name;         //名称
    }
}
