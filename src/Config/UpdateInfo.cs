/*
 * Holds update URLs and a file list name; NeedRedownload stays false unless set.
 */
using LitJson;
using Common;
namespace Config
{
    public class UpdateInfo
    {
        public string VersionUrl;           //版本链接
        public string FileListName;         //文件列表名
        public bool NeedRedownload;         //需要反复验证
        public string RedownloadUrl;        //需要反复验证时（验证失败时）的重下载链接
    }
}
