/*
 * Maps a buff type to its effect ID, icon and text.
 */
namespace Config
{
    public class BuffTypeInfo
    {
        public uint type;           //类型
        public uint effectID;       //资源ID
        public string icon;         //图片名
        public string desc;         //文字描述
    }
}
