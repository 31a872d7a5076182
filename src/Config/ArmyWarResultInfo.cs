/*
 * Maps a point count and a connection flag to a title string.
 */
using LitJson;

namespace Config
{
    public class ArmyWarResultInfo
    {
        public int PointCount;              //占领点数
        public uint IsPointConnectLine;     //点连线
        public string Title;                //描述
    }
}
