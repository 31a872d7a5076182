/*
 * Wraps a MyDownloaderImpl instance so that callers get plain parameterless callbacks instead of
 * its EventHandler events. The constructor subscribes to the impl's events. State changes,
 * progress, completion and cancellation are forwarded to the matching public delegate when one is
 * set, while the other events only write a line to the console. Files are queued with AddFile, and
 * Start, Stop, Pause and Resume pass straight through to the impl.
 */
using System;
using System.IO;
using UnityEngine;

namespace Common.BitUpdate
{
    public class MyDownloader 
    {

        /// <summary>
        /// 通用方法委托
        /// </summary>
        public delegate void DelegateMethod();

        /// <summary>
        /// Public delegate fields, so assigning one replaces any earlier handler; each stays null
        /// until the caller sets it.
        /// </summary>
        public  DelegateMethod EventStateChanged;
        public DelegateMethod EventCompleted;
        public DelegateMethod EventCanceled;
        public DelegateMethod EventProgressChanged;




        //////////////////////////////////////////////////////////////////////////


        private MyDownloaderImpl mImpl = new MyDownloaderImpl();

        /// <summary>
        /// Starts with an empty LocalDirectory and progress support turned on, and subscribes to
        /// each listed impl event once for the life of this object.
        /// </summary>
        public MyDownloader()
        {

            mImpl.LocalDirectory = string.Empty;
            mImpl.StateChanged += new EventHandler(downloader_StateChanged);
            mImpl.CalculatingFileSize += new MyDownloaderImpl.CalculatingFileSizeEventHandler(downloader_CalculationFileSize);
            mImpl.ProgressChanged += new EventHandler(downloader_ProgressChanged);
            mImpl.FileDownloadAttempting += new EventHandler(downloader_FileDownloadAttempting);
            mImpl.FileDownloadStarted += new EventHandler(downloader_FileDownloadStarted);
            mImpl.Completed += new EventHandler(downloader_Completed);
            mImpl.CancelRequested += new EventHandler(downloader_CancelRequested);
            mImpl.DeletingFilesAfterCancel += new EventHandler(downloader_DeletingFilesAfterCancel);
            mImpl.Canceled += new EventHandler(downloader_Canceled);
            mImpl.SupportsProgress = true;

        }

        //------------------------------------------------------------------------
        /// <summary>
        /// 重置状态
        /// </summary>
        public void Reset()
        {
            // Clears the queued files and the target directory but leaves the public delegates and
            // the subscriptions in place.
            mImpl.LocalDirectory = string.Empty;
            mImpl.Files.Clear();
        }
        //------------------------------------------------------------------------
        /// <summary>
        /// 添加下载文件
        /// </summary>
        /// <param name="url"></param>
        public void AddFile(string url,string newName="",int size=0,string dir="")
        {
           // The optional arguments are passed unchanged to MyDownloaderImpl.FileInfo; this class
           // adds no defaults beyond the empty values in the signature.
           MyDownloaderImpl.FileInfo i = new MyDownloaderImpl.FileInfo(url,newName,size,dir);
           mImpl.Files.Add(i);
        }


        //------------------------------------------------------------------------
        /// <summary>
        /// 开始下载
        /// </summary>
        public void Start()
        {
            mImpl.Start();
        }

        //------------------------------------------------------------------------
        /// <summary>
        /// 停止下载
        /// </summary>
        public void Stop()
        {
            mImpl.Stop();
        }
        //------------------------------------------------------------------------
        /// <summary>
        /// 暂停下载
        /// </summary>
        public void Pause()
        {
            mImpl.Pause();
        }

        //------------------------------------------------------------------------
        /// <summary>
        /// 恢复下载
        /// </summary>
        public void Resume()
        {
            mImpl.Resume();
        }



        //------------------------------------------------------------------------
        //------------------------------------------------------------------------

        private void downloader_StateChanged(object sender, EventArgs e)
        {

			Console.WriteLine("downloader_StateChanged");

            // The null check keeps an unset delegate from throwing when the impl raises the event.
            if (EventStateChanged != null)
            {
                EventStateChanged();
            }
        }

        //------------------------------------------------------------------------

        private void downloader_CalculationFileSize(object sender, int fileNr)
        {

			// File-size calculation is only logged, and fileNr is not used.
			Console.WriteLine("downloader_CalculationFileSize");

        }

        //------------------------------------------------------------------------

        private void downloader_ProgressChanged(object sender, EventArgs e)
        {
            if (EventProgressChanged != null)
            {
                EventProgressChanged();
            }
        }

        //------------------------------------------------------------------------

        private void downloader_FileDownloadAttempting(object sender, EventArgs e)
        {

			// Reads mImpl.CurrentFile at the moment the attempt is raised, so the log names the
			// file being tried.
			Console.WriteLine("downloader_FileDownloadAttempting {0}", mImpl.CurrentFile.Name);

        }

        //------------------------------------------------------------------------

        private void downloader_FileDownloadStarted(object sender, EventArgs e)
        {

			Console.WriteLine("downloader_FileDownloadStarted");


        }

        //------------------------------------------------------------------------

        private void downloader_Completed(object sender, EventArgs e)
        {

			Console.WriteLine("downloader_Completed");



            // Completion is forwarded with no arguments, so a listener must inspect its own state
            // to learn which files finished.
            if (EventCompleted != null)
            {
                EventCompleted();
            }

        }

        //------------------------------------------------------------------------

        private void downloader_CancelRequested(object sender, EventArgs e)
        {

			Console.WriteLine("downloader_CancelRequested");


        }

        //------------------------------------------------------------------------

        private void downloader_DeletingFilesAfterCancel(object sender, EventArgs e)
        {

			Console.WriteLine("downloader_DeletingFilesAfterCancel");


        }

        //------------------------------------------------------------------------

        private void downloader_Canceled(object sender, EventArgs e)
        {

			Console.WriteLine("downloader_StateChanged");


 
            // Only the final cancellation is forwarded; the cancel request and the file deletion
            // before it are only logged.
            if (EventCanceled != null)
            {
                EventCanceled();
            }

        }
    }
}
