/*
 * Prepares local files before later states run. Enter first deletes an outdated download folder
 * through a version check and loads basic config. It then adds up the bytes still missing and
 * compares that total with free memory. Only when enough memory is free does it copy the config
 * files synchronously and start one Extractor for each bundle missing from the download folder.
 * Update polls those extractors every frame and reports progress. Once all of them report
 * finished, ExtractFinish destroys them, reloads config and moves to the Update or LoadAB state.
 */
using System.Collections.Generic;

using UILogic;
using Config;
using Common;

namespace GameState
{
    public class GameStateExtract : GameState
    {
        /// <summary>
        /// Extractors started by ExtractAssetBundle; Update polls them and ExtractFinish empties
        /// the list.
        /// </summary>
        private List<Extractor> m_extractorList = new List<Extractor>();
        /// <summary>
        /// Set once extraction has started, so Update polls only between ExtractAssetBundle and
        /// ExtractFinish.
        /// </summary>
        private bool m_updating;
        /// <summary>
        /// Highest finished count already shown; the progress bar is pushed only when this count
        /// grows.
        /// </summary>
        private uint m_finishNum;

        public GameStateExtract()
            : base()
        {

        }

        public override void Enter()
        {
            UIUpdate.Instance.ShowExtractUI();

            // Runs before config loading, so an outdated download folder is gone before its files
            // are counted or copied.
            CheckVersion();

            ConfigManager.Instance.LoadBasicsConfig();

            long needSize = GetNeedMemorySize();
            long freeSize = Util.GetFreeMemorySize();
            // Equality counts as not enough. With 100 bytes needed and exactly 100 free, the popup
            // is shown and nothing is extracted.
            if (freeSize <= needSize)
            {
                PopupUpdate.Instance.ShowMemoryNotEnoughPopup();
                return;
            }

            // Memory is enough to proceed but falls within the warning margin above the need; the
            // warning is shown and extraction still continues.
            if (freeSize < needSize + AppDefine.LowMemoryWarning)
            {
                PopupUpdate.Instance.ShowLowMemoryWarningPopup();
            }

            // Config files are written before any bundle extraction starts, and each copy is
            // skipped when its target file already exists.
            ExtractFile(AppDefine.RootPath, "filelist", ".txt");
            ExtractFile(AppDefine.DownLoadPath, "update", ".json");
            ExtractFile(AppDefine.DownLoadPath, "assetBundle", ".json");
            ExtractFile(AppDefine.DownLoadPath, "channel", ".json");
            ExtractAssetBundle();
        }

        /// <summary>
        /// Compares the version recorded in the local filelist.txt with the client's build version.
        /// If the list is older, it and the whole download folder are deleted so both get extracted
        /// again, and the folder is recreated when absent. Only a FormatException from parsing the
        /// version is caught and logged.
        /// </summary>
        private void CheckVersion()
        {
            try
            {
                string listFilePath = AppDefine.RootPath + "filelist.txt";
                if (System.IO.File.Exists(listFilePath))
                {
                    string content = System.IO.File.ReadAllText(listFilePath, System.Text.Encoding.UTF8);
                    Common.BitUpdate.MyAssetUpdater.DownFileListInfo fileListInfo = LitJson.JsonMapper.ToObject<Common.BitUpdate.MyAssetUpdater.DownFileListInfo>(content);
                    int version = System.Convert.ToInt32(fileListInfo.version);
                    if (version < AppDefine.CLIENT_VERSION_ID)
                    {
                        System.IO.File.Delete(listFilePath);
                        System.IO.Directory.Delete(AppDefine.DownLoadPath, true);
                    }
                }

                if (!System.IO.Directory.Exists(AppDefine.DownLoadPath))
                {
                    System.IO.Directory.CreateDirectory(AppDefine.DownLoadPath);
                }
            }
            catch (System.FormatException e)
            {
                Output.Exception(e);
            }
        }

        /// <summary>
        /// Bytes that one ExtractFile call would write: zero when the target exists, otherwise the
        /// length of the built-in resource of the same name.
        /// </summary>
        private long ExtractFileNeedSize(string fileFolder, string fileName, string fileExt)
        {
            long needSize = 0;

            string localFilePath = fileFolder + fileName + fileExt;
            if (!System.IO.File.Exists(localFilePath))
            {
                string fileNameBasic = AppDefine.BasicConfigPath + fileName;
                UnityEngine.TextAsset configFile = UnityEngine.Resources.Load(fileNameBasic) as UnityEngine.TextAsset;

                System.IO.Stream stream = new System.IO.MemoryStream(configFile.bytes);
                needSize = stream.Length;
            }

            return needSize;
        }

        /// <summary>
        /// Sums sizes from the file list for each configured bundle that is not yet in the download
        /// folder, preferring the local filelist.txt over the built-in copy. For each missing
        /// bundle, the first entry whose path contains its name supplies the size; a bundle with no
        /// match adds nothing. Any exception is logged and the total gathered so far is returned.
        /// </summary>
        private long ExtractAssetBundleNeedSize()
        {
            long needSize = 0;

            try
            {
                string configPath = AppDefine.RootPath + "filelist.txt";
                string content;
                if (System.IO.File.Exists(configPath))
                {
                    content = System.IO.File.ReadAllText(configPath, System.Text.Encoding.UTF8);
                }
                else
                {
                    string fileNameBasic = AppDefine.BasicConfigPath + "filelist";
                    UnityEngine.TextAsset configFile = UnityEngine.Resources.Load(fileNameBasic) as UnityEngine.TextAsset;
                    content = configFile.text;
                }

                Common.BitUpdate.MyAssetUpdater.DownFileListInfo fileListInfo = LitJson.JsonMapper.ToObject<Common.BitUpdate.MyAssetUpdater.DownFileListInfo>(content);
                List<Common.BitUpdate.MyAssetUpdater.DownFileInfo> updateFile = fileListInfo.files;
                List<AssetBundleInfo> infoList = ConfigManager.Instance.AssetBundleConfig.GetInfoList();
                foreach (AssetBundleInfo info in infoList)
                {
                    string assetBundleName = info.Name;
                    if (System.IO.File.Exists(AppDefine.DownLoadPath + assetBundleName))
                    {
                        continue;
                    }

                    foreach (Common.BitUpdate.MyAssetUpdater.DownFileInfo tmpInfo in updateFile)
                    {
                        if (tmpInfo.f.Contains(assetBundleName))
                        {
                            needSize += tmpInfo.s;
                            break;
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                Output.Exception(e);
            }

            return needSize;
        }

        /// <summary>
        /// Mirrors the four ExtractFile calls and ExtractAssetBundle in Enter, so the memory check
        /// covers the same files that would be written.
        /// </summary>
        private long GetNeedMemorySize()
        {
            long needSize = 0;

            needSize += ExtractFileNeedSize(AppDefine.RootPath, "filelist", ".txt");
            needSize += ExtractFileNeedSize(AppDefine.DownLoadPath, "update", ".json");
            needSize += ExtractFileNeedSize(AppDefine.DownLoadPath, "assetBundle", ".json");
            needSize += ExtractFileNeedSize(AppDefine.DownLoadPath, "channel", ".json");
            needSize += ExtractAssetBundleNeedSize();

            return needSize;
        }

        /// <summary>
        /// Copies a built-in resource to fileFolder + fileName + fileExt unless that file already
        /// exists. A write failure shows an error popup, and Enter carries on.
        /// </summary>
        private void ExtractFile(string fileFolder, string fileName, string fileExt)
        {
            string localFilePath = fileFolder + fileName + fileExt;
            if (System.IO.File.Exists(localFilePath))
            {
                return;
            }

            string fileNameBasic = AppDefine.BasicConfigPath + fileName;
            UnityEngine.TextAsset configFile = UnityEngine.Resources.Load(fileNameBasic) as UnityEngine.TextAsset;

            try
            {
                System.IO.File.WriteAllBytes(localFilePath, configFile.bytes);
            }
            catch (System.Exception)
            {
                PopupUpdate.Instance.ShowExtractFileErrorPopup();
            }
        }

        /// <summary>
        /// Creates one child GameObject with an Extractor for each configured bundle not yet
        /// downloaded. m_updating is set even when none are started, so the next Update sees zero
        /// of zero finished and finishes at once.
        /// </summary>
        private void ExtractAssetBundle()
        {
            m_extractorList.Clear();

            List<AssetBundleInfo> infoList = ConfigManager.Instance.AssetBundleConfig.GetInfoList();
            foreach (AssetBundleInfo info in infoList)
            {
                string assetBundleName = info.Name;
                if (System.IO.File.Exists(AppDefine.DownLoadPath + assetBundleName))
                {
                    continue;
                }

                UnityEngine.GameObject obj = new UnityEngine.GameObject();
                obj.name = assetBundleName + "Extractor";
                obj.transform.parent = transform;

                Extractor extractor = obj.AddComponent<Extractor>();
                extractor.Extract(assetBundleName);
                m_extractorList.Add(extractor);
            }

            m_updating = true;
        }

        /// <summary>
        /// The helper objects are destroyed before the state change so they do not pile up under
        /// this state. Config is then reloaded so it reflects the files now on disk.
        /// </summary>
        private void ExtractFinish()
        {
            foreach (Extractor extractor in m_extractorList)
            {
                UnityEngine.Object.Destroy(extractor.gameObject);
            }
            m_extractorList.Clear();

            ConfigManager.Instance.LoadBasicsConfig();

            if (AppDefine.ResourcesUpdate)
            {
                GameStateManager.Instance.ChangeGameState(StateType.Update);
            }
            else
            {
                GameStateManager.Instance.ChangeGameState(StateType.LoadAB);
            }
        }

        private void Update()
        {
            if (!m_updating)
            {
                return;
            }

            // The finished extractors are counted afresh each frame rather than by tracking
            // individual completions.
            uint num = 0;
            foreach (Extractor extractor in m_extractorList)
            {
                if (extractor.IsFinish)
                {
                    num++;
                }
            }

            if (num > m_finishNum)
            {
                // Example: 3 of 4 finished gives 3 / 4 * 100 = 75.
                uint percent = (uint)((float)num / m_extractorList.Count * 100);
                UIUpdate.Instance.SetProcess(percent);
                m_finishNum = num;
            }

            if (num == m_extractorList.Count)
            {
                // Cleared before ExtractFinish so the finish runs only once even though Update
                // keeps being called.
                m_updating = false;
                ExtractFinish();
            }
        }
    }
}
