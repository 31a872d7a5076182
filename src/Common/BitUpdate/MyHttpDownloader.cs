/*
 * Downloads a file over HTTP on a background worker and exposes its progress, speed and outcome
 * through callback fields. Download records the URL and target path and signals an event that the
 * worker loop, started by StartThread, waits on; the worker then streams the response into the
 * file in 4096-byte packets. Every status change goes through fireEvent and
 * BackgroundWorker.ReportProgress, so the callbacks run on the worker's synchronization context
 * rather than inside the read loop. Pause, Resume and Stop only flip flags that the read loop
 * polls. Two static helpers fetch a body into memory or query its length synchronously.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.ComponentModel;
using System.Threading;
using System.Net;

namespace Common.BitUpdate
{
    /// <summary>
    /// Holds at most one download at a time; mIsBusy gates new Download calls until the current one
    /// completes, fails or is stopped.
    /// </summary>
    public class MyHttpDownloader
    {
        const int DefaultSleepMS = 200;                     //主线程挂起时间(ms)
        const int DefaultPackageSize = 4096;                //接收一个数据包的大小
        const int DefaultTryTime = 3;                       //发生Exception时尝试的次数

        #region Event
        /// <summary>
        /// Public delegate fields, not events; a field left null is skipped by
        /// thread_ProgressChanged, so subscribing is optional for each one.
        /// </summary>
        public DelegateMethod EventThreadStarted;
        public DelegateMethod EventThreadStopped;
        public DelegateMethod EventStarted;
        public DelegateMethod EventCompleted;
        public DelegateMethod EventProgressChanged;
        public DelegateMethod EventCanceled;
        public DelegateMethod EventError;
        public DelegateMethod EventPaused;
        public DelegateMethod EventResumed;
        public DelegateMethod EventRequestSizeStarted;
        public DelegateMethod EventRequestSizeCompleted;
        public DelegateMethod EventRequestSizeError;
        public delegate void DelegateMethod(MyHttpDownloader loader);
        #endregion

        #region Workering Thread
        /// <summary>
        /// Configured in initialise; ReportProgress would throw if WorkerReportsProgress were not
        /// set there.
        /// </summary>
        BackgroundWorker mThread = new BackgroundWorker();
        /// <summary>
        /// Auto-reset, so each Set from Download releases exactly one downloadFile run; a Set made
        /// before StartThread stays pending until the loop first waits.
        /// </summary>
        AutoResetEvent mDownEvent = new AutoResetEvent(false);  //主线程挂起，下载开始信号
        /// <summary>
        /// Measures the window for the speed calculation; reset after each report so each window
        /// spans at least one second.
        /// </summary>
        Stopwatch mSecondTimer = new Stopwatch();               //每秒定时器
        /// <summary>
        /// Reused for every packet of every download, so only the worker thread may touch it.
        /// </summary>
        byte[] mPackageBuffer = new byte[DefaultPackageSize];

        /// <summary>
        /// Set by StartThread and cleared only when the worker has fully finished, which keeps a
        /// second RunWorkerAsync from being attempted while the first is alive.
        /// </summary>
        bool mThreadRunning = false;                            //线程循环标记
        #endregion

        #region Variable
        String mUrl;
        String mLocalPath;
        String mLocalDir;
        String mFileName;
        Int32 mFileSize = 0;                     //文件大小(byte)
        Int32 mProgress = 0;                     //下载进度(byte)
        bool mIsBusy = false;                    //正在下载文件
        bool mIsPaused = false;                  //下载文件暂停
        bool mIsCanceled = false;                //下载文件取消
        Int32 mSpeed = 0;                        //下载速度(byte/s)
        #endregion

        #region Function
        //构造函数
        public MyHttpDownloader()
        {
            initialise();
        }

        //初始化
        void initialise()
        {
            mThread.WorkerReportsProgress = true;
            mThread.WorkerSupportsCancellation = true;
            mThread.DoWork += thread_DoWork;
            mThread.RunWorkerCompleted += thread_RunWorkerCompleted;
            mThread.ProgressChanged += thread_ProgressChanged;
        }

        //线程工作函数
        void thread_DoWork(object sender, DoWorkEventArgs e)
        {
            // Raised before the wait loop, so subscribers learn the worker is alive even if no
            // download is ever queued.
            fireEvent(Event.ThreadStarted);
            try
            {
                while (!mThread.CancellationPending)
                {
                    // The 200 ms timeout lets the loop recheck CancellationPending while idle, so
                    // StopThread takes effect within about one wait period when nothing is
                    // downloading.
                    if (mDownEvent.WaitOne(DefaultSleepMS))
                    {
                        downloadFile();
                    }
                }
            }
            catch (Exception)
            {
            }
            // Reached on normal cancellation and when an exception escapes downloadFile, since the
            // catch above swallows it.
            fireEvent(Event.ThreadStopped);
        }

        //线程结束事件
        void thread_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // RunWorkerCompleted fires after DoWork returns, so StartThread can restart the worker
            // from here on.
            mThreadRunning = false;
        }

        //通知其他线程状态
        void thread_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // The percentage slot carries an InvokeType code instead of a percentage, and
            // UserState carries the Event value set by fireEvent.
            InvokeType type = (InvokeType)e.ProgressPercentage;
            switch (type)
            {
                case InvokeType.EventRaiser:
                    switch ((Event)e.UserState)
                    {
                        case Event.ThreadStarted:
                            if (EventThreadStarted != null)
                                EventThreadStarted(this);
                            break;
                        case Event.ThreadStopped:
                            if (EventThreadStopped != null)
                                EventThreadStopped(this);
                            break;
                        case Event.Started:
                            if (EventStarted != null)
                                EventStarted(this);
                            break;
                        case Event.Completed:
                            if (EventCompleted != null)
                                EventCompleted(this);
                            break;
                        case Event.ProgressChanged:
                            if (EventProgressChanged != null)
                                EventProgressChanged(this);
                            break;
                        case Event.Canceled:
                            if (EventCanceled != null)
                                EventCanceled(this);
                            break;
                        case Event.Error:
                            if (EventError != null)
                                EventError(this);
                            break;
                        case Event.Paused:
                            if (EventPaused != null)
                                EventPaused(this);
                            break;
                        case Event.Resumed:
                            if (EventResumed != null)
                                EventResumed(this);
                            break;
                        case Event.RequestSizeStarted:
                            if (EventRequestSizeStarted != null)
                                EventRequestSizeStarted(this);
                            break;
                        case Event.RequestSizeCompleted:
                            if (EventRequestSizeCompleted != null)
                                EventRequestSizeCompleted(this);
                            break;
                        case Event.RequestSizeError:
                            if (EventRequestSizeError != null)
                                EventRequestSizeError(this);
                            break;
                        default:
                            break;
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Routes every notification through ReportProgress so callbacks are posted via the
        /// worker's synchronization context instead of running on the downloading thread.
        /// </summary>
        void fireEvent(Event e)
        {
            mThread.ReportProgress((int)InvokeType.EventRaiser, e);
        }

        //下载文件
        void downloadFile()
        {
            // Started is raised before any I/O, so it is followed by exactly one of Error,
            // Completed or Canceled.
            fireEvent(Event.Started);

            //创建文件夹
            if (!Directory.Exists(mLocalDir))
            {
                try
                {
                    // Failure here clears mIsBusy, so the caller may retry with another Download.
                    Directory.CreateDirectory(mLocalDir);
                }
                catch (Exception)
                {
                    mIsBusy = false;
                    fireEvent(Event.Error);
                    return;
                }
            }

            Int32 readSize = 0;
            try
            {
                // FileMode.Create truncates any existing file at the path, so an earlier copy is
                // overwritten even if the download later fails.
                using (FileStream fileStream = new FileStream(mLocalPath, FileMode.Create))
                {
                    HttpWebRequest req;
                    HttpWebResponse resp = null;
                    try
                    {
                        req = (HttpWebRequest)WebRequest.Create(mUrl);
                        // Any request failure, including an HTTP error status, lands in the catch
                        // and ends the run with Error.
                        resp = (HttpWebResponse)req.GetResponse();
                    }
                    catch (Exception)
                    {
                        mIsBusy = false;
                        fireEvent(Event.Error);
                        return;
                    }

                    mFileSize = (Int32)resp.ContentLength;      //获取文件大小
                    // A response without a length (-1) can't be read to its size.
                    if (mFileSize < 0)
                    {
                        mIsBusy = false;
                        fireEvent(Event.Error);
                        return;
                    }

                    Int32 lastTimeProgress = 0;
                    // Progress counts bytes written this run; the loop ends when it reaches the
                    // length from the response header.
                    mProgress = 0;
                    while (mProgress < mFileSize)
                    {
                        // Checked once per packet, so Stop or StopThread takes effect after the
                        // current read and write finish.
                        if (mThread.CancellationPending || mIsCanceled)
                        {
                            break;
                        }
                        // While paused the loop sleeps in 200 ms steps without reading; Stop
                        // clears mIsPaused so a paused download can still exit.
                        while (mIsPaused)
                        {
                            Thread.Sleep(DefaultSleepMS);
                        }

                        // Start on a running Stopwatch does nothing, so the timer keeps
                        // accumulating across packets until Reset below.
                        mSecondTimer.Start();
                        //读取文件信息
                        try
                        {
                            readSize = resp.GetResponseStream().Read(mPackageBuffer, 0, DefaultPackageSize);
                        }
                        catch (Exception)
                        {
                            mIsBusy = false;
                            fireEvent(Event.Error);
                            return;
                        }

                        // A zero read means the stream ended before the header length was reached,
                        // which is treated as an error rather than completion.
                        if (readSize <= 0)
                        {
                            mIsBusy = false;
                            fireEvent(Event.Error);
                            return;
                        }
                        
                        try
                        {
                            fileStream.Write(mPackageBuffer, 0, readSize);
                        }
                        catch (Exception)
                        {
                            mIsBusy = false;
                            fireEvent(Event.Error);
                            return;
                        }

                        mProgress += readSize;

                        //速度计算
                        if (mSecondTimer.ElapsedMilliseconds >= 1000)
                        {
                            // Bytes since the last report, scaled to per second; e.g. 120000 bytes
                            // over 1200 ms gives 120000*1000/1200 = 100000 bytes/s.
                            mSpeed = (Int32)(((mProgress - lastTimeProgress) * 1000) / mSecondTimer.ElapsedMilliseconds);
                            lastTimeProgress = mProgress;
                            fireEvent(Event.ProgressChanged);
                            mSecondTimer.Reset();
                        }
                    }

                    // Both exits of the loop, full length and cancellation, pass through here, so
                    // the outcome is decided by the same flags the loop checked.
                    fileStream.Close();
                    fileStream.Dispose();
                    resp.Close();

                    // A cancelled download leaves the partial file on disk and reports Canceled.
                    if (!mThread.CancellationPending && !mIsCanceled)
                    {
                        mIsBusy = false;
                        fireEvent(Event.Completed);
                    }
                    else
                    {
                        mIsBusy = false;
                        fireEvent(Event.Canceled);
                    }
                }
            }
            catch (Exception)
            {
                mIsBusy = false;
                fireEvent(Event.Error);
            }
        }

        //开启线程
        public void StartThread()
        {
            // A second call while the worker is alive is ignored.
            if (mThreadRunning)
                return;
            try
            {
                mThreadRunning = true;
                mThread.RunWorkerAsync();
            }
            catch (Exception)
            {
                mThreadRunning = false;
            }
        }

        public void StopThread()
        {
            if (!mThreadRunning)
                return;
            try
            {
                // Stop first breaks any running download via mIsCanceled; CancelAsync then ends
                // the idle wait loop.
                Stop();
                mThread.CancelAsync();
            }
            catch (Exception)
            {
            }
        }

        //暂停下载
        public void Pause()
        {
            // Pause has no effect unless a download is queued or running.
            if (mIsBusy)
            {
                mIsPaused = true;
                fireEvent(Event.Paused);
            }
        }

        //恢复下载
        public void Resume()
        {
            if (mIsBusy)
            {
                mIsPaused = false;
                fireEvent(Event.Resumed);
            }
        }

        //停止下载
        public void Stop()
        {
            // Only a busy downloader is marked cancelled; clearing mIsBusy here lets a new
            // Download be queued before the loop notices the flag.
            if (mIsBusy)
            {
                mIsBusy = false;
                mIsPaused = false;
                mIsCanceled = true;
            }
        }

        //下载文件
        public bool Download(String url, String saveDir, String newName = "")
        {
            // Returns false instead of queuing when a download is in progress, so callers must
            // wait for Completed, Canceled or Error.
            if (mIsBusy)
                return false;

            if (url == null || url.Length <= 0)
                return false;

            if (saveDir == null || saveDir.Length <= 0)
                return false;

            // Clears the figures from the previous run so the properties do not show stale values
            // before the worker starts.
            mFileSize = 0;
            mProgress = 0;
            mSpeed = 0;

            // Stops the timer but does not reset it, so time left over from an earlier run carries
            // into the first speed window.
            mSecondTimer.Stop();
            mIsCanceled = false;
            mIsPaused = false;

            mUrl = url;
            mLocalDir = saveDir;
            mFileName = newName;

            //自动命名
            if (newName == null || newName.Length <= 0)
            {
                int lastIndex = url.LastIndexOf('/');
                if (lastIndex <= 0 || lastIndex + 1 >= url.Length)
                    return false;
                mFileName = url.Substring(lastIndex + 1);
            }

            // Joined with '/', which Windows file APIs also accept as a separator.
            mLocalPath = mLocalDir + "/" + mFileName;

            // Marked busy before signalling so a concurrent Download cannot queue a second
            // request.
            mIsBusy = true;
            try
            {
                mDownEvent.Set();
            }
            catch (Exception)
            {
                mIsBusy = false;
                return false;
            }
            return true;
        }

        //同步返回url内的文件 （注意这是个耗时任务,建议在线程中调用） timeoutMS 传入大于0的数来指定超时（单位毫秒）
        public static bool DownloadToMemorySync(String url, ref byte[] outBytes, long timeoutMS = 0)
        {
            // Runs on the caller's thread and shares no state with instances; outBytes is assigned
            // only on success.
            if (url == null || url.Length <= 0)
                return false;

            HttpWebRequest req;
            HttpWebResponse resp = null;
            try
            {
                req = (HttpWebRequest)WebRequest.Create(url);
                resp = (HttpWebResponse)req.GetResponse();
            }
            catch (Exception)
            {
                return false;
            }

            //创建文件大小的缓存byte[]
            long size = resp.ContentLength;
            // A missing length (-1) or empty body returns false, since the buffer is sized from
            // the header.
            if (size <= 0)
                return false;

            // The buffer is allocated in one piece from the header length, so the whole body must
            // fit in memory.
            byte[] buff = new byte[size];

            int havedReadSize = 0;
            int readSize = 0;
            Stopwatch stopWatch = new Stopwatch();
            int packetSize = 0;
            while (havedReadSize < size)
            {
                //计时
                if (timeoutMS > 0)
                    stopWatch.Start();

                //读取文件信息
                packetSize = 0;
                try
                {
                    // Caps each read at 4096 bytes and never past the buffer end; e.g. size 10000
                    // reads 4096, 4096 and then 1808.
                    if ((size-havedReadSize) > DefaultPackageSize)
                    {
                        packetSize = DefaultPackageSize;
                    }
                    else
                    {
                        packetSize = (int)size - havedReadSize;
                    }

                    readSize = resp.GetResponseStream().Read(buff, havedReadSize, packetSize);
                }
                catch (Exception)
                {
                    return false;
                }

                if (readSize <= 0)
                    return false;

                havedReadSize += readSize;

                //超时
                if (timeoutMS > 0 && stopWatch.ElapsedMilliseconds >= timeoutMS)
                {
                    // The stopwatch is never reset, so the timeout covers all reads together, and
                    // it is checked only after a read returns.
                    return false;
                }
            }
            resp.Close();

            outBytes = buff;
            return true;
        }

        //同步测试url内的文件大小 （注意这是个耗时任务,建议在线程中调用）
        public static bool RequestSize(String url, ref int outSize)
        {
            if (url == null || url.Length <= 0)
                return false;

            HttpWebRequest req;
            HttpWebResponse resp = null;
            try
            {
                req = (HttpWebRequest)WebRequest.Create(url);
                resp = (HttpWebResponse)req.GetResponse();
            }
            catch (Exception)
            {
                return false;
            }

            // Returns true even when the server sends no length, in which case outSize receives
            // -1.
            outSize = (int)resp.ContentLength;
            resp.Close();
            return true;
        }
        #endregion

        #region Property
        /// <summary>
        /// The properties read fields written by the worker thread without locking, so values seen
        /// from another thread may lag the current packet.
        /// </summary>
        public String Url
        {
            get 
            {
                return mUrl; 
            }
        }
        public String LocalPath
        {
            get 
            { 
                return mLocalPath; 
            }
        }
        public String LocalDir
        {
            get
            {
                return mLocalDir;
            }
        }
        public String FileName 
        { 
            get 
            { 
                return mFileName; 
            } 
        }
        public Int32 FileSize
        {
            get 
            {
                return mFileSize;
            }
        }
        public Int32 Progress 
        { 
            get 
            { 
                return mProgress; 
            } 
        }
        public Int32 Speed 
        { 
            get 
            { 
                return mSpeed; 
            } 
        }
        #endregion

        //回调事件类型
        enum Event
        {
            ThreadStarted,
            ThreadStopped,
            Started,
            Completed,
            ProgressChanged,
            Canceled,
            Error,
            Timeout,
            Paused,
            Resumed,
            RequestSizeStarted,
            RequestSizeCompleted,
            RequestSizeError,
        };
        //事件引发器类型
        enum InvokeType
        {
            /// <summary>
            /// Only EventRaiser is handled in thread_ProgressChanged; other codes fall to the
            /// default case and are ignored.
            /// </summary>
            EventRaiser,
            FileDownloadFailedRaiser,
            RequestSizeRaiser,
        };
    };
}
