/*
 * Drives an incremental asset update in three caller-driven steps: RequestRemoteVersion fetches a
 * "CRC|baseURL" text, CompareVersionCRC checks that CRC against the local file list, and
 * DownFileList fetches the remote list as a ".bitdown" file. After that, control moves through
 * downloader callbacks. The list's CRC is checked, CheckList compares local and remote entries
 * into mUpdateList, and a free-memory check runs. Files are then fetched one at a time by index
 * mDownloadNr, each verified by CRC before it replaces its target. A single mRetryTime counter is
 * shared by every stage, and the callback chain reports its progress only by appending
 * DownLoadEvent records that the caller reads through GetDownLoadEventList.
 */
using System;
using System.IO;
using System.Collections.Generic;
using LitJson;
using Debug = UnityEngine.Debug;
using System.Text;

namespace Common.BitUpdate
{
    public class MyAssetUpdater
    {

#region var

        /// <summary>
        /// Upper bound for the shared mRetryTime counter; a stage gives up once the counter reaches
        /// it, so with the default of 3 a stage that starts at 0 gets at most three failures before
        /// UpdateFailed or false.
        /// </summary>
        private int mRetryCount = 3;

        private string mVersionUrl;     //检测版本的地址
        private string mLocalDir;        //更新本地目录
        private string mFileListName;    //filelist的名字
        /// <summary>
        /// Set by RequestRemoteVersion to the eight-character CRC text. CompareVersionCRC and
        /// verifyRemoteFileList compare it as a plain case-sensitive string against the lowercase
        /// hex that GetFileCRC produces.
        /// </summary>
        private string mFileListCRC;     //当前FILELIST的CRC
        /// <summary>
        /// Base URL taken from the version text; DownFileList and LoadFileList both prefix it to
        /// file names, so RequestRemoteVersion must succeed before either is used.
        /// </summary>
        private string mRemoteBaseUrl;       //远程地址
        private int mRetryTime;             //当前重试次数

        /// <summary>
        /// Value type, so entries read from the lists are copies; changing a local AssetInfo never
        /// changes the list item.
        /// </summary>
        protected struct AssetInfo
        {
            public string mName;    //名字
            public string mDir;     //原始目录
            /// <summary>
            /// Always mDir + "/" + mName, and mDir already starts with LocalDir, so this is the
            /// path that CheckList matches on and downloads end up at.
            /// </summary>
            public string mFullPath;//原始路径
            public string mURL;      //远程地址
            public string mCRC;      //文件CRC

            /// <summary>
            /// Size as written in the file list; needUpdateFile compares it with the length on
            /// disk, and GetNeedMemorySize sums it.
            /// </summary>
            public int mSize;  //文件大小
        };

        private List<AssetInfo> mLocalFileList = new List<AssetInfo>();     //本地文件列表
        private List<AssetInfo> mRemoteFileList = new List<AssetInfo>();     //远程RESOURCES目录下的文件列表

        /// <summary>
        /// Built by CheckList. During the file stage mDownloadNr indexes into it, and its count is
        /// what MaxDownloadNum reports.
        /// </summary>
        private List<AssetInfo> mUpdateList = new List<AssetInfo>();         //要更新的内容
        private int mDownloadNr = 0;                                    //当前下载进度

        private MyHttpDownloader downloader = new MyHttpDownloader();        //下载器


        /// <summary>
        /// Only AddDownLoadEvent appends to it and only Reset empties it; the caller polls it to
        /// learn what the callback chain did.
        /// </summary>
        private List<DownLoadEvent> mDownLoadEventList = new List<DownLoadEvent>();

        /// <summary>
        /// Compared in downFileListCompleted with the byte count from GetNeedMemorySize. It stays 0
        /// until FreeMemorySize is set, and 0 against a non-negative need stops the update with
        /// MemoryNotEnough.
        /// </summary>
        private long mFreeMemorySize = 0;

       

        /// <summary>
        /// Matches the eight hex digits that GetFileCRC produces, so a version text whose first
        /// field has any other length is rejected.
        /// </summary>
        private const int DefaultCRCLength = 8;  //默认的CRC码长度

#endregion
        //------------------------------------------------------------------------
        public MyAssetUpdater()
        {
        }

        //------------------------------------------------------------------------
        public long FreeMemorySize
        {

            set
            {
                mFreeMemorySize = value;
            }
        }

        //------------------------------------------------------------------------
        /// <summary>
        /// 返回当前下载数
        /// </summary>
        public uint CurrDownloadNum
        {
            get
            {
                // Reports 1 while mDownloadNr is still 0, so a progress display never shows zero;
                // the value is not clamped to MaxDownloadNum.
                return (uint)(mDownloadNr != 0 ? mDownloadNr : 1);
            }
        }

        //------------------------------------------------------------------------
        /// <summary>
        /// 返回最大下载数
        /// </summary>
        public uint MaxDownloadNum
        {
            get
            {
                return (uint)mUpdateList.Count;
            }
        }

        //------------------------------------------------------------------------
        /// <summary>
        /// 检测版本的地址
        /// </summary>
        public string VersionUrl
        {

            get
            {
                return mVersionUrl;
            }
            set
            {
                mVersionUrl = value;
            }
        }

        //------------------------------------------------------------------------
        /// <summary>
        /// 本地目录
        /// </summary>
        public string LocalDir
        {

            get
            {
                return mLocalDir;
            }
            set
            {
                mLocalDir = value;
            }
        }

        //------------------------------------------------------------------------
        /// <summary>
        /// filelist名字
        /// </summary>
        public string FileListName
        {

            get
            {
                return mFileListName;
            }
            set
            {
                mFileListName = value;
            }
        }

        //------------------------------------------------------------------------
        /// <summary>
        /// 返回和设置最大重试次数
        /// </summary>
        public int RetryCount
        {
            get
            {
                return mRetryCount;
            }
            set
            {
                mRetryCount = value;
            }
        }

        //------------------------------------------------------------------------
        /// <summary>
        /// 返回和设置当前重试次数
        /// </summary>
        public int RetryTime
        {
            get
            {
                return mRetryTime;
            }
            set
            {
                mRetryTime = value;
            }
        }


        //------------------------------------------------------------------------
        /// <summary>
        /// 得到下载器的事件
        /// </summary>
        /// <returns></returns>
        public List<DownLoadEvent> GetDownLoadEventList()
        {
            // Returns the field itself, so the caller sees events as they are appended and shares
            // the list that Reset clears.
            return mDownLoadEventList;
        }

        //------------------------------------------------------------------------
        /// <summary>
        /// 开始线程
        /// </summary>
        public  void Start()
        {
          downloader.StartThread();
        }


        //------------------------------------------------------------------------
        public void Retry()
        {


        }
        //------------------------------------------------------------------------
        /// <summary>
        /// 还原所有环境
        /// </summary>
        public void Reset()
        {
            // Only the event queue is cleared; the retry counter, the file lists and mDownloadNr
            // keep their values.
            mDownLoadEventList.Clear();
        }


        //------------------------------------------------------------------------
        /// <summary>
        /// 下载远程的版本号
        /// </summary>
        public bool RequestRemoteVersion()
        {
            byte[] dataBytes = null;

            // Tries until a synchronous download succeeds or mRetryTime reaches mRetryCount; with
            // the default 3 and a counter starting at 0, that is up to three requests.
            while (mRetryTime < mRetryCount)
            {
                if (MyHttpDownloader.DownloadToMemorySync(mVersionUrl, ref dataBytes, 10000L))
                    break;

                mRetryTime++;
            }

            // On exhaustion mRetryTime is left at the limit, so a later call returns false at once
            // unless RetryTime is first set back to 0.
            if (mRetryTime >= mRetryCount)
            {
                return false;
            }

            if (dataBytes == null || dataBytes.Length <= 0)
            {
                return false;
            }

            // Cleared after a successful download so that the file list stage starts with its full
            // number of attempts.
            mRetryTime = 0;

            string downtxt = System.Text.Encoding.Default.GetString(dataBytes);

            // Expects exactly "crc|baseurl". Text with no separator gives one entry and text with
            // a second '|' gives three, and both are rejected.
            string[] entrys = downtxt.Split("|".ToCharArray());

            if (entrys.Length != 2)
            {
                return false;
            }

            if (entrys[0].Length != DefaultCRCLength)
            {
                return false;
            }

            mFileListCRC = entrys[0];
            mRemoteBaseUrl = entrys[1];
            return true;
        }

        //------------------------------------------------------------------------
        /// <summary>
        /// 比较远程版本和本地版本
        /// </summary>
        /// <returns></returns>
        public bool CompareVersionCRC()
        {
            // GetFileCRC returns null when the local list is absent or sums to 0, and that counts
            // as a mismatch.
            String crc = GetFileCRC(mLocalDir + "/" + mFileListName);

            if (crc == null)
            {
                return false;
            }

            // True means the local file list already has the remote CRC and no update is needed;
            // false is the signal to call DownFileList.
            if (mFileListCRC != crc)
            {
                return false;
            }

            return true;
        }

        //------------------------------------------------------------------------
        /// <summary>
        /// 下载和文件列表
        /// </summary>
        /// <returns></returns>
        public bool DownFileList()
        {
            // The same downloader later serves the file stage with startDownFile's handlers, so
            // the list handlers must be put back before each Download. Retries re-enter here and
            // reassign them. The list is saved under a ".bitdown" name, which keeps the installed
            // list untouched until updateCompleted.
            downloader.EventStarted = downFileListStarted;
            downloader.EventProgressChanged = downFileListProgressChanged;
            downloader.EventCompleted = downFileListCompleted;
            downloader.EventError = downFileListError;

            //加载FileList
            if (!downloader.Download(mRemoteBaseUrl + "/" + mFileListName, mLocalDir, mFileListName + ".bitdown"))
            {
                return false;
            }

            return true;
        }


        //////////////////////////////////////////////////////////////////////////

        private bool verifyRemoteFileList()
        {
            // Checks the downloaded ".bitdown" copy, not the installed list, against the CRC from
            // the version text.
            String crc = GetFileCRC(mLocalDir + "/" + mFileListName + ".bitdown");

            if (crc == null)
            {
                return false;
            }

            if (crc != mFileListCRC)
            {
                return false;
            }

            return true;
        }

        //------------------------------------------------------------------------
        private void downFileListStarted(MyHttpDownloader loader)
        {
            AddDownLoadEvent(DownLoadEventType.FileListDownLoadStarted, loader);

        }
        //------------------------------------------------------------------------
        private void downFileListProgressChanged(MyHttpDownloader loader)
        {
            AddDownLoadEvent(DownLoadEventType.FileListDownLoadProgressChanged, loader);

        }

        //------------------------------------------------------------------------
        private void downFileListCompleted(MyHttpDownloader loader)
        {
            AddDownLoadEvent(DownLoadEventType.FileListDownLoadCompleted, loader);

            // A bad CRC counts as a failure and calls DownFileList again. The callback chain
            // repeats until the list verifies or mRetryTime reaches mRetryCount, at which point
            // UpdateFailed is queued.
            if (!verifyRemoteFileList())
            {
                //文件CRC不对重下
                mRetryTime++;

                if (mRetryTime < mRetryCount)
                {
                    DownFileList();
                }
                else
                {
                    AddDownLoadEvent(DownLoadEventType.UpdateFailed, loader);
                }
                return;

            }

            // Fills mUpdateList from the two lists and sets mRetryTime back to 0 for the file
            // stage.
            CheckList();

            long needMemory = GetNeedMemorySize();


            // Free space at or below the need stops the update with MemoryNotEnough and starts no
            // downloads; for example, free 500 against a need of 500 stops.
            if (mFreeMemorySize <= needMemory)
            {
                AddDownLoadEvent(DownLoadEventType.MemoryNotEnough, loader);
            }
            else
            {
                // Free space between the need and need + AppDefine.LowMemoryWarning still lets the
                // update proceed, but LowMemoryWarning is queued first; for example, free = need +
                // LowMemoryWarning - 1 raises the warning and then downloads.
                if (mFreeMemorySize < needMemory + AppDefine.LowMemoryWarning)
                {
                    AddDownLoadEvent(DownLoadEventType.LowMemoryWarning, loader);
                }

                startDownFile();
            }


        }

    
        //------------------------------------------------------------------------
        private void downFileListError(MyHttpDownloader loader)
        {
            // Follows the same retry rule as a CRC failure and shares mRetryTime with it, so
            // errors and bad CRCs together count toward mRetryCount.
            AddDownLoadEvent(DownLoadEventType.FileListDownLoadError, loader);

            //失败重下
            mRetryTime++;

            if (mRetryTime < mRetryCount)
            {
                DownFileList();
            }
            else
            {
                AddDownLoadEvent(DownLoadEventType.UpdateFailed, loader);
            }
            return;
        }

        //////////////////////////////////////////////////////////////////////////

        private void downFileStarted(MyHttpDownloader loader)
        {

            AddDownLoadEvent(DownLoadEventType.FileDownLoadStarted, loader);
            
        }
        //------------------------------------------------------------------------
        private void downFileProgressChanged(MyHttpDownloader loader)
        {
            AddDownLoadEvent(DownLoadEventType.FileDownLoadProgressChanged, loader);
        }

        //------------------------------------------------------------------------
        private void downFileCompleted(MyHttpDownloader loader)
        {

            AddDownLoadEvent(DownLoadEventType.FileDownLoadCompleted, loader);

            // mDownloadNr still points at the file just fetched, because it only advances in
            // moveNextDown after the file is verified.
            AssetInfo asset = mUpdateList[mDownloadNr]; //当前下完的文件

            string crc = GetFileCRC(asset.mFullPath + ".bitdown");

            // The ".bitdown" copy must match the list's CRC before it replaces anything. On a
            // mismatch downFile is called again with the same index, so the same file is retried.
            if (crc == null || crc != asset.mCRC)
            {
                //文件CRC不对重下
                 mRetryTime++;

                 if (mRetryTime >= mRetryCount)
                 {
                     AddDownLoadEvent(DownLoadEventType.UpdateFailed, loader);
                 }
                 else
                 {
                     downFile();
                 }
                return;
            }

            // Only a verified copy overwrites the target, so a failed or corrupt download leaves
            // the existing asset as it was.
            safeMoveFile(asset.mFullPath + ".bitdown", asset.mFullPath);

            // mRetryTime is not cleared after a file succeeds, so failures across all files of one
            // update add up toward mRetryCount.
            moveNextDown();
        }

        /// <summary>
        /// down next file
        /// </summary>
        private void moveNextDown()
        {
            mDownloadNr++;

            // downFile and moveNextDown call each other, so a run of files that need no download
            // is walked through by recursion without any network request.
            if (mDownloadNr < mUpdateList.Count)
            {
                //continue down
                downFile();
                return;
            }

            updateCompleted();
        }

        /// <summary>
        /// all files downloaded and update local filelist
        /// </summary>
        private void updateCompleted()
        {
            // The new list replaces the local one only after every file has succeeded. If the
            // update stops earlier, the old list stays, CompareVersionCRC keeps reporting a
            // mismatch and the next run compares the lists again.
            safeMoveFile(mLocalDir + "/" + mFileListName + ".bitdown", mLocalDir + "/" + mFileListName);

            // Passes the shared downloader because this point can also be reached from
            // startDownFile or downFile, where no callback loader exists.
            AddDownLoadEvent(DownLoadEventType.UpdateCompleted, downloader);
        }

        //////////////////////////////////////////////////////////////////////////

        private void downFileError(MyHttpDownloader loader)
        {
            AddDownLoadEvent(DownLoadEventType.FileDownLoadError, loader);

            //失败重下
            mRetryTime++;

            // Retries the same index, because mDownloadNr only advances after a verified download.
            if (mRetryTime < mRetryCount)
            {
                downFile();
            }
            else
            {
                AddDownLoadEvent(DownLoadEventType.UpdateFailed, loader);
            }
            return;

        }


        //////////////////////////////////////////////////////////////////////////
        ///
        /// filelist解析
        ///
        /// 
        public class DownFileInfo
        {
            /// <summary>
            /// LoadFileList reads f as the path relative to both LocalDir and the remote base, s as
            /// the size and c as the CRC text; JsonMapper fills these fields by name.
            /// </summary>
            public String f;
            public int s;
            public String c;

        }
        /// <summary>
        /// Top-level shape of the JSON file list; of its fields, LoadFileList reads only files.
        /// </summary>
        public class DownFileListInfo
        {
            public String version;
            public int count;
            public List<DownFileInfo> files = new List<DownFileInfo>();
        }



        /// <summary>
        /// 得到文件的CRC码 16进制
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        static public string GetFileCRC(string path)
        {
            uint crc = MyCRC.Sum(path);

            // A sum of 0 yields null, and every caller treats null as a mismatch.
            if (crc == 0)
            {
                return null;
            }

            // Eight lowercase hex digits with leading zeros; for example, 255 becomes "000000ff".
            return string.Format("{0:x8}", crc);
        }
        /// <summary>
        /// 加载文件列表
        /// </summary>
        /// <param name="path"></param>
        private bool LoadFileList(string path, ref List<AssetInfo> outList)
        {
            //清除老数据
            outList.Clear();

            // The list was cleared before parsing. On any exception, such as a missing file or bad
            // JSON, it is left empty or holding only the entries added before the failure, and
            // false is returned.
            try
            {
                //数据解析
                string filesJson = File.ReadAllText(path, Encoding.UTF8);

                DownFileListInfo filesInfo = JsonMapper.ToObject<DownFileListInfo>(filesJson);

                foreach (DownFileInfo info in filesInfo.files)
                {
                    // Example with LocalDir "/data" and f "ui/main.ab": the name is split at its
                    // last '/', giving mDir "/data/ui", mName "main.ab", mFullPath
                    // "/data/ui/main.ab" and mURL base + "/ui/main.ab". A name with no '/' keeps
                    // an empty subdirectory, giving mFullPath "/data//main.ab". Both lists are
                    // built by this same rule, so their paths still match in CheckList.
                    string localFileName = info.f;
                    string fileUrl = mRemoteBaseUrl + "/" + localFileName;
                    string localDirName = string.Empty;
                    string saveFileName = localFileName;
                    int i = localFileName.LastIndexOf('/');
                    if ((i > 0) && (i + 1 < fileUrl.Length))
                    {
                        localDirName = localFileName.Substring(0, i);
                        saveFileName = localFileName.Substring(i + 1);
                    }

                    localDirName = mLocalDir + "/" + localDirName;

                    int neededDownloadSize = info.s;

                    AssetInfo asset = new AssetInfo();

                    asset.mName = saveFileName;
                    asset.mURL = fileUrl;
                    asset.mDir = localDirName;
                    asset.mFullPath = localDirName + "/" + saveFileName;
                    asset.mSize = neededDownloadSize;
                    asset.mCRC = info.c;

                    // Entries whose resolved path falls outside LocalDir, such as "../x", are
                    // dropped without any event, so they are never compared or downloaded.
                    if (!isInsideLocalDir(asset.mFullPath))
                    {
                        continue;
                    }

                    outList.Add(asset);
                }
            }
            catch (Exception )
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 判断路径是否位于本地目录之内
        /// </summary>
        private bool isInsideLocalDir(string path)
        {
            try
            {
                // Trailing separators are stripped and exactly one is appended, so root
                // "/data/game" accepts "/data/game/a" but not "/data/game2/a". An empty LocalDir
                // means the current directory.
                string root = Path.GetFullPath(string.IsNullOrEmpty(mLocalDir) ? "." : mLocalDir)
                    .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
                string full = Path.GetFullPath(path);
                // The comparison is ordinal and therefore case-sensitive; any error while
                // resolving a path returns false, which excludes that entry.
                return full.StartsWith(root, StringComparison.Ordinal);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 对比文件列表
        /// 生成更新列表
        /// </summary>
        private bool CheckList()
        {
            //load local filelist
            LoadFileList(mLocalDir + "/" + mFileListName, ref mLocalFileList);

            //load remote filelist
            if (!LoadFileList(mLocalDir + "/" + mFileListName + ".bitdown", ref mRemoteFileList))
            {
                // Only an unreadable remote list stops the comparison, and mUpdateList then keeps
                // its earlier contents.
                return false;
            }

            //the updatelist
            mUpdateList.Clear();
            //判断本地是否有文件
            bool lostFile = false;

            // Each remote entry is matched by mFullPath against every local entry and is queued if
            // no local entry has that path or if the CRCs differ. Local files absent from the
            // remote list are neither queued nor deleted. A missing local list leaves
            // mLocalFileList empty or partial, so unmatched remote files are queued. Example:
            // remote {a:1, b:2, c:3} and local {a:1, b:9} queue b and c.
            foreach (AssetInfo remoteAsset in mRemoteFileList)
            {
                lostFile = true;
                foreach (AssetInfo localAsset in mLocalFileList)
                {
                    if (remoteAsset.mFullPath != localAsset.mFullPath)
                    {
                        continue;
                    }

                    lostFile = false;
                    //本地也存在 比较CRC码

                    if (remoteAsset.mCRC != localAsset.mCRC)
                    {
                        mUpdateList.Add(remoteAsset);
                    }
                    break;
                }

                if (lostFile)
                {
                    mUpdateList.Add(remoteAsset);
                }
            }

            // Gives the file stage fresh attempts after the list stage may have used some.
            mRetryTime = 0;

            return true;
        }

        //------------------------------------------------------------------------
        /// <summary>
        /// 得到所有文件需要的实际内存
        /// </summary>
        private long GetNeedMemorySize()
        {
            // Repeats CheckList's matching but adds up bytes instead of collecting files.
            long sizes = 0;

            bool lostFile = false;

            foreach (AssetInfo remoteAsset in mRemoteFileList)
            {
                lostFile = true;
                foreach (AssetInfo localAsset in mLocalFileList)
                {
                    if (remoteAsset.mFullPath != localAsset.mFullPath)
                    {
                        continue;
                    }

                    lostFile = false;
                    //本地也存在 比较CRC码

                    if (remoteAsset.mCRC != localAsset.mCRC)
                    {
                        // A changed file counts only its growth: remote 5000 and local 3000 adds
                        // 2000, while a file that shrinks adds 0. A file missing locally adds its
                        // full size.
                        int chaSize = remoteAsset.mSize - localAsset.mSize;
                        if (chaSize > 0)
                        {
                            sizes += chaSize;
                        }
                    }

                    break;
                }

                if (lostFile)
                {
                    sizes += remoteAsset.mSize;
                }
            }

            return sizes;
        }


        /// <summary>
        /// 开始下载更新文件
        /// </summary>
        private  void startDownFile()
        {
            // Fresh attempts for the file stage; after this, the file callbacks replace the list
            // callbacks on the shared downloader.
            mRetryTime = 0;

            downloader.EventStarted = downFileStarted;
            downloader.EventProgressChanged = downFileProgressChanged;
            downloader.EventCompleted = downFileCompleted;
            downloader.EventError = downFileError;

            // An empty update list still installs the new file list and reports UpdateCompleted.
            if (mUpdateList.Count <= 0)
            {
                updateCompleted();
                return;
            }

            downFile();
        }

        /// <summary>
        /// down single file
        /// </summary>
        /// <returns></returns>
        private bool downFile()
        {
            if (mDownloadNr >= mUpdateList.Count)
            {
                updateCompleted();
                return true;
            }

            // needUpdateFile checks the disk again, so a file that is already correct is skipped
            // rather than fetched.
            if (needUpdateFile(mUpdateList[mDownloadNr]) )
            {
                MyAssetUpdater.AssetInfo asset = mUpdateList[mDownloadNr];
                // The download is saved beside its target with a ".bitdown" suffix, and
                // downFileCompleted verifies it and moves it into place.
                downloader.Download(asset.mURL, asset.mDir,asset.mName+".bitdown");
            }
            else
            {
                moveNextDown();
            }

            return true;
        }


        private bool needUpdateFile(AssetInfo asset)
        {
            FileInfo info = new FileInfo(asset.mFullPath);

            // The size is compared first, so a file with the wrong size skips the CRC pass; a file
            // of the right size still needs a matching CRC to count as current.
            if (info.Exists && info.Length == asset.mSize )
            {

                string crc = GetFileCRC(asset.mFullPath);
                if (crc != null && crc == asset.mCRC)
                {
                    return false;
                }
            }
            
            return true;
        }


        //------------------------------------------------------------------------
        private bool safeMoveFile(string sourceFile, string targetFile)
        {
            try
            {
                // Deleting first lets the move overwrite the target. Any IO error returns false,
                // which can leave the source file where it was.
                if (File.Exists(targetFile))
                {
                    File.Delete(targetFile);
                }
                File.Move(sourceFile, targetFile);
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }



        /// <summary>
        /// Records only the type and the downloader; callers must read any progress detail from
        /// that downloader.
        /// </summary>
        private void AddDownLoadEvent(DownLoadEventType type, MyHttpDownloader loader)
        {
            DownLoadEvent evt = new DownLoadEvent();
            evt.Type = type;
            evt.Downloader = loader;
            mDownLoadEventList.Add(evt);
        }
    }
}
