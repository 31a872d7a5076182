/*
 * Holds one named map point with signed coordinates, so a negative X or Y is representable.
 */
using LitJson;

namespace Config
{
    public class ArmyWarPointInfo
    {
        public uint ID;                     //ID
        public string Name;                 //名称
        public int X;                       //地图X坐标
        public int Y;                       //地图Y坐标
    }
}
