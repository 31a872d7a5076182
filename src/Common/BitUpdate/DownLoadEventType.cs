namespace Common.BitUpdate
{
    /// <summary>
    /// Type of a DownLoadEvent raised by the asset updater.
    /// </summary>
    public enum DownLoadEventType
    {
        FileListDownLoadStarted = 0,
        FileListDownLoadProgressChanged,
        FileListDownLoadCompleted,
        FileListDownLoadError,
        FileDownLoadStarted,
        FileDownLoadProgressChanged,
        FileDownLoadCompleted,
        FileDownLoadError,
        UpdateCompleted,
        UpdateFailed,
        LowMemoryWarning,
        MemoryNotEnough,
    }
}
