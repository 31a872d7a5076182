/*
 * Describes one part entry; GoodsCount is a string, while Count is unsigned.
 */
using LitJson;

namespace Config
{
    public class KafkaPartInfo
    {
        public uint Index;
        public uint Group;
        public uint ID;
        public string TankName;
        public string PartName;
        public uint Count;
        public string GoodsCount;
    }
}
