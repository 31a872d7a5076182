using System;
namespace Config
{
    /// <summary>
    /// AB包信息
    /// </summary>
    public class AssetBundleInfo
    {
        /// <summary>
        /// Name and TargetName can differ, since TargetName is the local name.
        /// </summary>
        public string Name;     //名称
        public string TargetName;   //对应本地名称
        public string FolderName;   //所在文件夹
        public uint Type;       //类型 3是贴图，2是表格预设，1是模型动画，5是声音.
    }
}
