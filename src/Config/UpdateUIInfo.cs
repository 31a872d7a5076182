namespace Config
{
    /// <summary>
    /// Texts for the update screen: progress steps first, then error and memory messages.
    /// ChackDeviceError is used as spelled.
    /// </summary>
    public class UpdateUIInfo
    {
        public string DownloadText;     //下载文本
        public string ExtractText;      //解压文本
        public string UpdateText;       //更新文本
        public string LoadText;         //加载文本
        public string UpdateFailed;     //更新失败
        public string ChackDeviceError; //检验设备问题
        public string MemoryNotEnough;  //内存不足
        public string LowMemoryWarning; //内存紧张
        public string ExtractFileError; //解压资源文件失败
        public string RedownloadClient; //重下客户端
        public string GetServerListError; //获取服务器列表失败
    }
}
