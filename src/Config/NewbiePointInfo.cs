/*
 * Pairs a guide point name with its display text.
 */
using LitJson;

namespace Config
{
    public class NewbiePointInfo
    {
        public string PointName;            //点名字
        public string Content;          //显示内容
    }
}
