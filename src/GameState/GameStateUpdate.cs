/*
 * Downloads updated resources. CheckUpdate configures MyAssetUpdater from the update config and
 * asks for the remote version. If the CRC differs, it starts the download and takes the updater's
 * event list; otherwise it completes at once. Update drains that list one event per frame: file
 * events become progress and download counts, and completion, failure and memory events lead to
 * completion or popups. On completion the config is reloaded, and the state moves to LoadAB unless
 * a full client redownload is required.
 */
using System.Collections.Generic;

using UILogic;
using Config;
using Common;
using Common.BitUpdate;

namespace GameState
{
    public class GameStateUpdate : GameState
    {
        private MyAssetUpdater m_updater = new MyAssetUpdater();
        /// <summary>
        /// Event list taken from the updater; its events are handled oldest first.
        /// </summary>
        private List<DownLoadEvent> m_downLoadEventList;

        private bool m_updating = false;
        /// <summary>
        /// Highest percent shown so far; SetUpdateProcess only ever moves the bar forward.
        /// </summary>
        private uint m_percent = 0;

        public GameStateUpdate()
            : base()
        {

        }

        public override void Enter()
        {
            Upload.Instance.EventAnalytics(EventType.UPDATE_START, string.Empty);

            UIUpdate.Instance.ShowUpdateUI();
            CheckUpdate();
        }

        private void Update()
        {
            if (!m_updating)
            {
                return;
            }

            // Only one event is handled per frame, always at index 0, so events keep their arrival
            // order. Each event is removed after its handler runs.
            if (m_downLoadEventList.Count > 0)
            {
                DownLoadEvent downLoadEvent = m_downLoadEventList[0];
                EventProcess(downLoadEvent);
                m_downLoadEventList.RemoveAt(0);
            }
        }

        private void EventProcess(DownLoadEvent downLoadEvent)
        {
            switch (downLoadEvent.Type)
            {
                // The file-list events carry nothing that this state displays.
                case DownLoadEventType.FileListDownLoadStarted:
                    break;
                case DownLoadEventType.FileListDownLoadCompleted:
                    break;
                case DownLoadEventType.FileListDownLoadProgressChanged:
                    break;
                case DownLoadEventType.FileDownLoadStarted:
                    OnFileDownLoadStarted(downLoadEvent);
                    break;
                case DownLoadEventType.FileDownLoadCompleted:
                    OnFileDownLoadCompleted(downLoadEvent);
                    break;
                case DownLoadEventType.FileDownLoadProgressChanged:
                    OnFileDownLoadProgressChanged(downLoadEvent);
                    break;
                case DownLoadEventType.UpdateCompleted:
                    OnUpdateCompleted();
                    break;
                case DownLoadEventType.UpdateFailed:
                    OnUpdateFailed();
                    break;
                case DownLoadEventType.MemoryNotEnough:
                    OnMemoryNotEnough();
                    break;
                case DownLoadEventType.LowMemoryWarning:
                    OnLowMemoryWarning();
                    break;
            }
        }

        private void CheckUpdate()
        {
            UpdateInfo updateInfo = ConfigManager.Instance.UpdateConfig.GetInfo();
            m_updater.VersionUrl = updateInfo.VersionUrl;
            m_updater.LocalDir = AppDefine.RootPath;
            m_updater.FileListName = updateInfo.FileListName;
            m_updater.FreeMemorySize = Util.GetFreeMemorySize();

            // The version request and the CRC comparison both run before any download starts.
            m_updater.RequestRemoteVersion();
            if (!m_updater.CompareVersionCRC())
            {
                m_updater.DownFileList();
                m_updater.Start();

                m_downLoadEventList = m_updater.GetDownLoadEventList();
                m_updating = true;
            }
            else
            {
                // There is nothing to download, so completion runs directly and m_updating is
                // never set.
                OnUpdateCompleted();
            }
        }

        private void OnFileDownLoadStarted(DownLoadEvent downLoadEvent)
        {
            uint fileSize = (uint)(downLoadEvent.Downloader.FileSize);
            SetUpdateProcess(0, fileSize);
        }

        private void OnFileDownLoadProgressChanged(DownLoadEvent downLoadEvent)
        {
            uint fileDownloadSize = (uint)(downLoadEvent.Downloader.Progress);
            uint fileSize = (uint)(downLoadEvent.Downloader.FileSize);
            SetUpdateProcess(fileDownloadSize, fileSize);
        }

        private void OnFileDownLoadCompleted(DownLoadEvent downLoadEvent)
        {
            uint fileSize = (uint)(downLoadEvent.Downloader.FileSize);
            SetUpdateProcess(fileSize, fileSize);
        }

        /// <summary>
        /// Clearing m_updating stops Update from handling any events left in the list.
        /// </summary>
        private void OnUpdateCompleted()
        {
            m_updating = false;

            UIUpdate.Instance.SetProcess(100);
            uint maxDownloadNum = m_updater.MaxDownloadNum;
            UIUpdate.Instance.SetDownloadNum(maxDownloadNum, maxDownloadNum);

            Upload.Instance.EventAnalytics(EventType.UPDATE_END, string.Empty);

            // Reloaded so the update info read next reflects the config on disk after the
            // download.
            ConfigManager.Instance.LoadBasicsConfig();
            UpdateInfo info = ConfigManager.Instance.UpdateConfig.GetInfo();
            if (info.NeedRedownload)
            {
                // The redownload popup is shown, and no next state is requested.
                PopupUpdate.Instance.ShowRedownloadClientPopup();
            }
            else
            {
                GameStateManager.Instance.ChangeGameState(StateType.LoadAB);
            }
        }

        /// <summary>
        /// Failure and memory events only show popups. m_updating stays set, so later events in the
        /// list are still handled.
        /// </summary>
        private void OnUpdateFailed()
        {
            PopupUpdate.Instance.ShowUpdateFailedPopup();
        }

        private void OnMemoryNotEnough()
        {
            PopupUpdate.Instance.ShowMemoryNotEnoughPopup();
        }

        private void OnLowMemoryWarning()
        {
            PopupUpdate.Instance.ShowLowMemoryWarningPopup();
        }

        /// <summary>
        /// The percent is the share of finished downloads scaled by the current file's fraction.
        /// With 2 of 4 files done and half of the current file loaded, it is 2 / 4 * 0.5 * 100 =
        /// 25; with fileDownloadSize 0 it is 2 / 4 * 100 = 50. The download count is refreshed on
        /// every call.
        /// </summary>
        private void SetUpdateProcess(uint fileDownloadSize, uint fileSize)
        {
            uint currNum = m_updater.CurrDownloadNum;
            uint maxNum = m_updater.MaxDownloadNum;

            uint percent = 0;
            if (fileDownloadSize == 0)
            {
                percent = (uint)((float)currNum / maxNum * 100);
            }
            else
            {
                percent = (uint)((float)currNum / maxNum * (fileDownloadSize / (float)fileSize) * 100);
            }

            if (percent > m_percent)
            {
                m_percent = percent;
                UIUpdate.Instance.SetProcess(percent);
            }

            UIUpdate.Instance.SetDownloadNum(currNum, maxNum);
        }
    }
}
