/*
 * Maps a store type to its effect ID, name, icon and icon background.
 */
namespace Config
{
    public class StoreTypeInfo
    {
        public uint type;           //类型
        public uint effectID;       //资源ID
        public string name;         //中文名
        public string icon;         //图片名
        public string iconGround;   //图片背景颜色名
    }
}
