/*
 * Holds only a guide point name string, null until set.
 */
using LitJson;

namespace Config
{
    public class NormalGuidePointInfo
    {
        public string PointName;            //点名字
    }
}
