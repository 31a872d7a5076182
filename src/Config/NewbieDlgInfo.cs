/*
 * Pairs a dialog name with the text it shows.
 */
using LitJson;

namespace Config
{
    public class NewbieDlgInfo
    {
        public string DlgName;      //名字
        public string Content;      //显示内容
    }
}
