/*
 * Carries a DownLoadEventType together with a MyHttpDownloader instance.
 */
using System;

namespace Common.BitUpdate
{
    public class DownLoadEvent
    {
        public DownLoadEventType Type;
        public MyHttpDownloader Downloader;

        public DownLoadEvent()
        {
        }
    }
}
