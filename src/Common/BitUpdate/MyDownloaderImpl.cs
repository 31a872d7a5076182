/*
 * Downloads a list of files over HTTP into local paths on a BackgroundWorker, with pause, resume
 * and cancel. Start resets the counters and launches worker_DoWork, which can first total the file
 * sizes and then fetches each file in order, 4096 bytes at a time. The worker never touches the
 * public events directly: it posts Report codes through ReportProgress, and worker_ProgressChanged
 * turns them into events. Pause, Resume and Stop only set flags, which the worker polls between
 * files and between packets. When the run ends, worker_RunWorkerCompleted clears the busy state
 * and raises Canceled or Completed, then StateChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Threading;

namespace Common.BitUpdate
{
    /// <summary>
    /// 多文件下载器: downloads Files one after another over HTTP into LocalDirectory (or each file's
    /// own directory), on a worker thread. The events are raised on the thread that called Start
    /// when it has a synchronization context, otherwise on the worker.
    /// </summary>
    public class MyDownloaderImpl
    {
        const int DefaultPackageSize = 4096;                //接收一个数据包的大小
        const int DefaultSleepMS = 100;                     //暂停时挂起时间(ms)

        /// <summary>
        /// 下载文件信息
        /// </summary>
        public class FileInfo
        {
            public string Path;         //下载地址
            public string Name;         //保存的文件名
            public int Size;            //文件大小(byte), 0表示未知
            public string Dir;          //保存目录, 空表示LocalDirectory

            public FileInfo(string path, string newName = "", int size = 0, string dir = "")
            {
                Path = path;
                Size = size;
                Dir = dir;
                // Without a new name the file keeps the last part of its url.
                if (string.IsNullOrEmpty(newName))
                {
                    // Without a new name the file takes its url's last segment, e.g. "res/a.ab"
                    // becomes "a.ab"; a url with no '/' is used whole.
                    int index = path.LastIndexOf('/');
                    Name = (index >= 0) ? path.Substring(index + 1) : path;
                }
                else
                {
                    Name = newName;
                }
            }
        }

        public delegate void CalculatingFileSizeEventHandler(object sender, int fileNr);

        #region Event
        public event EventHandler StateChanged;
        public event CalculatingFileSizeEventHandler CalculatingFileSize;
        public event EventHandler ProgressChanged;
        public event EventHandler FileDownloadAttempting;
        public event EventHandler FileDownloadStarted;
        public event EventHandler Completed;
        public event EventHandler CancelRequested;
        public event EventHandler DeletingFilesAfterCancel;
        public event EventHandler Canceled;
        #endregion

        #region Variable
        private List<FileInfo> mFiles = new List<FileInfo>();
        private string mLocalDirectory = string.Empty;
        private bool mSupportsProgress = false;

        private BackgroundWorker mWorker;
        private int mFileNr = 0;                    //当前下载的文件序号
        private long mCurrentFileProgress = 0;      //当前文件已下载(byte)
        private long mCurrentFileSize = 0;          //当前文件大小(byte)
        /// <summary>
        /// Only summed when SupportsProgress is set; otherwise it stays 0 for the whole run.
        /// </summary>
        private long mTotalSize = 0;                //所有文件大小(byte)
        private long mTotalProgress = 0;            //所有文件已下载(byte)
        private bool mIsBusy = false;
        private bool mIsPaused = false;
        private bool mCancelRequested = false;
        #endregion

        public List<FileInfo> Files
        {
            get { return mFiles; }
        }

        public string LocalDirectory
        {
            get { return mLocalDirectory; }
            set { mLocalDirectory = value; }
        }

        /// <summary>
        /// 是否先计算文件大小以便报告进度
        /// </summary>
        public bool SupportsProgress
        {
            get { return mSupportsProgress; }
            set { mSupportsProgress = value; }
        }

        public FileInfo CurrentFile
        {
            // After a run the download loop leaves mFileNr at Files.Count, so this returns null
            // once every file is done.
            get { return (mFileNr >= 0 && mFileNr < mFiles.Count) ? mFiles[mFileNr] : null; }
        }

        public MyDownloaderImpl()
        {
        }

        //------------------------------------------------------------------------
        /// <summary>
        /// 开始下载
        /// </summary>
        public void Start()
        {
            // A second Start while a run is in progress is ignored rather than restarting the
            // list.
            if (mIsBusy)
            {
                return;
            }

            mIsBusy = true;
            mIsPaused = false;
            mCancelRequested = false;
            mFileNr = 0;
            mTotalSize = 0;
            mTotalProgress = 0;

            mWorker = new BackgroundWorker();
            mWorker.WorkerReportsProgress = true;
            mWorker.DoWork += worker_DoWork;
            mWorker.ProgressChanged += worker_ProgressChanged;
            mWorker.RunWorkerCompleted += worker_RunWorkerCompleted;
            mWorker.RunWorkerAsync();

            // Raised after RunWorkerAsync, so the worker may already be running when handlers see
            // the new state.
            fireEvent(StateChanged);
        }

        /// <summary>
        /// 暂停下载
        /// </summary>
        public void Pause()
        {
            if (mIsBusy && !mIsPaused)
            {
                // Only the download loop honours this flag, between packets; the size pass and an
                // open request are not paused.
                mIsPaused = true;
                fireEvent(StateChanged);
            }
        }

        /// <summary>
        /// 恢复下载
        /// </summary>
        public void Resume()
        {
            if (mIsBusy && mIsPaused)
            {
                mIsPaused = false;
                fireEvent(StateChanged);
            }
        }

        /// <summary>
        /// 停止(取消)下载
        /// </summary>
        public void Stop()
        {
            if (mIsBusy)
            {
                mCancelRequested = true;
                // Clears the pause so a worker sleeping in the pause loop wakes and sees the
                // cancel on its next poll.
                mIsPaused = false;
                fireEvent(CancelRequested);
            }
        }

        //------------------------------------------------------------------------

        private enum Report
        {
            CalculatingFileSize,
            FileDownloadAttempting,
            FileDownloadStarted,
            ProgressChanged,
            DeletingFilesAfterCancel,
        }

        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            // 先计算文件大小
            if (mSupportsProgress)
            {
                for (int i = 0; i < mFiles.Count; ++i)
                {
                    if (mCancelRequested)
                    {
                        break;
                    }
                    mWorker.ReportProgress(0, new object[] { Report.CalculatingFileSize, i });
                    // Sizes given in advance are kept; only unknown ones are asked for. A failed
                    // HEAD adds 0, so files 1000 bytes known plus one answering 2500 total 3500.
                    if (mFiles[i].Size <= 0)
                    {
                        mFiles[i].Size = (int)requestFileSize(mFiles[i].Path);
                    }
                    mTotalSize += mFiles[i].Size;
                }
            }

            // Cancel is checked between files here and between packets inside downloadFile.
            for (mFileNr = 0; mFileNr < mFiles.Count && !mCancelRequested; ++mFileNr)
            {
                downloadFile(mFiles[mFileNr]);
            }

            if (mCancelRequested)
            {
                // 取消后删除已下载的文件
                mWorker.ReportProgress(0, new object[] { Report.DeletingFilesAfterCancel, 0 });
                // Deletes whatever exists at every entry's local path, including files finished
                // earlier in this run.
                foreach (FileInfo file in mFiles)
                {
                    string path = getLocalPath(file);
                    if (File.Exists(path))
                    {
                        File.Delete(path);
                    }
                }
                // Makes e.Cancelled true in worker_RunWorkerCompleted, which then raises Canceled.
                e.Cancel = true;
            }
        }

        private void worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Every report carries { Report code, file index }; the percentage passed to
            // ReportProgress is always 0.
            object[] args = (object[])e.UserState;
            switch ((Report)args[0])
            {
                case Report.CalculatingFileSize:
                    if (CalculatingFileSize != null)
                    {
                        CalculatingFileSize(this, (int)args[1]);
                    }
                    break;
                case Report.FileDownloadAttempting:
                    fireEvent(FileDownloadAttempting);
                    break;
                case Report.FileDownloadStarted:
                    fireEvent(FileDownloadStarted);
                    break;
                case Report.ProgressChanged:
                    fireEvent(ProgressChanged);
                    break;
                case Report.DeletingFilesAfterCancel:
                    fireEvent(DeletingFilesAfterCancel);
                    break;
            }
        }

        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Busy is cleared before the events fire, so a Completed or Canceled handler can call
            // Start again.
            mIsBusy = false;
            mIsPaused = false;
            if (e.Cancelled || mCancelRequested)
            {
                fireEvent(Canceled);
            }
            else
            {
                fireEvent(Completed);
            }
            fireEvent(StateChanged);
        }

        //------------------------------------------------------------------------

        private string getLocalPath(FileInfo file)
        {
            // A file's own Dir wins over LocalDirectory; with both empty the bare name is resolved
            // against the current directory.
            string dir = string.IsNullOrEmpty(file.Dir) ? mLocalDirectory : file.Dir;
            return string.IsNullOrEmpty(dir) ? file.Name : Path.Combine(dir, file.Name);
        }

        private long requestFileSize(string url)
        {
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = "HEAD";
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    // ContentLength is -1 when the server sends no length; that becomes 0, meaning
                    // unknown.
                    return response.ContentLength > 0 ? response.ContentLength : 0;
                }
            }
            catch (Exception)
            {
                return 0;
            }
        }

        private void downloadFile(FileInfo file)
        {
            mWorker.ReportProgress(0, new object[] { Report.FileDownloadAttempting, mFileNr });

            string localPath = getLocalPath(file);
            // Creates any missing parent directory so the FileStream below can open the file.
            string dir = Path.GetDirectoryName(localPath);
            if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(file.Path);
            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            using (Stream stream = response.GetResponseStream())
            using (FileStream fs = new FileStream(localPath, FileMode.Create, FileAccess.Write))
            {
                // Falls back to the size from FileInfo or the size pass when the response has no
                // length.
                mCurrentFileSize = response.ContentLength > 0 ? response.ContentLength : file.Size;
                mCurrentFileProgress = 0;
                mWorker.ReportProgress(0, new object[] { Report.FileDownloadStarted, mFileNr });

                byte[] buffer = new byte[DefaultPackageSize];
                int readCount;
                while (!mCancelRequested)
                {
                    // 暂停时挂起
                    if (mIsPaused)
                    {
                        // While paused no bytes are read; the loop polls every DefaultSleepMS
                        // until resumed or cancelled.
                        Thread.Sleep(DefaultSleepMS);
                        continue;
                    }

                    readCount = stream.Read(buffer, 0, buffer.Length);
                    // A read of 0 bytes marks the end of the response stream and ends this file.
                    if (readCount <= 0)
                    {
                        break;
                    }
                    fs.Write(buffer, 0, readCount);
                    mCurrentFileProgress += readCount;
                    mTotalProgress += readCount;
                    // One report per packet: a 10000-byte file gives three reports (4096, 4096,
                    // 1808).
                    mWorker.ReportProgress(0, new object[] { Report.ProgressChanged, mFileNr });
                }
            }
        }

        private void fireEvent(EventHandler handler)
        {
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }
}
