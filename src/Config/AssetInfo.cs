/*
 * Locates one asset by folder path, bundle name and asset name.
 */
namespace Config
{
    public class AssetInfo
    {
        public string RelativePath;     //XML所在文件夹相对路径
        public string AssetBundleName;  //所属AB包
        public string AssetName;        //资源名
    }
}
