/*
 * Loads every configured asset bundle from the download folder and registers it, together with its
 * asset list, with AssetBundleManager before login. On Enter, GameStateLoadAB creates one
 * AssetBundleLoader component per bundle. Each loader reads its file into memory and starts an
 * asynchronous creation request. Update polls the loaders every frame for progress. Once all are
 * done, FinishLoad registers the bundles, destroys the loaders and switches to Login.
 */
using System.Collections.Generic;
using Common;
using Config;
using UILogic;

namespace GameState
{
    public class AssetBundleLoader : UnityEngine.MonoBehaviour
    {
        /// <summary>
        /// Null until LoadAssetBundle runs; IsFinish and GetAssetBundle both treat null as not
        /// loaded.
        /// </summary>
        private UnityEngine.AssetBundleCreateRequest m_createRequest;

        private AssetBundleInfo m_assetBundleInfo;
        public AssetBundleInfo AssetBundleInfo
        {
            get { return m_assetBundleInfo; }
        }

        /// <summary>
        /// The file read is synchronous; only creating the bundle from the byte array is
        /// asynchronous.
        /// </summary>
        public void LoadAssetBundle(AssetBundleInfo assetBundleInfo)
        {
            using (System.IO.Stream stream = System.IO.File.OpenRead(AppDefine.DownLoadPath + assetBundleInfo.Name))
            {
                byte[] bytes = new byte[stream.Length];
                stream.Read(bytes, 0, (int)stream.Length);

                m_createRequest = UnityEngine.AssetBundle.CreateFromMemory(bytes);
            }

            m_assetBundleInfo = assetBundleInfo;
        }

        public bool IsFinish()
        {
            if (null == m_createRequest)
            {
                return false;
            }

            if (!m_createRequest.isDone)
            {
                return false;
            }

            return true;
        }

        public UnityEngine.AssetBundle GetAssetBundle()
        {
            if (null == m_createRequest)
            {
                return null;
            }

            return m_createRequest.assetBundle;
        }

        /// <summary>
        /// Returns an empty config rather than null when the bundle or its assetList text asset is
        /// missing, so callers can iterate it without checks.
        /// </summary>
        public ListConfig<AssetInfo> GetAssetListConfig()
        {
            ListConfig<AssetInfo> assetListConfig = new ListConfig<AssetInfo>();
            UnityEngine.AssetBundle assetBundle = GetAssetBundle();
            if (null != assetBundle)
            {
                UnityEngine.TextAsset asset = assetBundle.Load("assetList", typeof(UnityEngine.TextAsset)) as UnityEngine.TextAsset;
                if (null != asset)
                {
                    assetListConfig.FillData(asset.text);
                }
            }

            return assetListConfig;
        }
    }

    public class GameStateLoadAB : GameState
    {
        /// <summary>
        /// One loader per configured bundle, in config order; FinishLoad empties the list.
        /// </summary>
        private List<AssetBundleLoader> m_loaderList = new List<AssetBundleLoader>();

        private bool m_updating = false;
        /// <summary>
        /// Highest loaded count shown so far; the progress bar moves only when this count rises.
        /// </summary>
        private uint m_loadedNum = 0;

        public GameStateLoadAB()
            : base()
        {

        }

        public override void Enter()
        {
            Upload.Instance.EventAnalytics(EventType.LOAD_START, string.Empty);

            UIUpdate.Instance.ShowLoadABUI();

            m_loaderList.Clear();
            m_updating = true;

            // Every configured bundle is loaded here, not only those that were just extracted.
            List<AssetBundleInfo> infoList = ConfigManager.Instance.AssetBundleConfig.GetInfoList();
            foreach (AssetBundleInfo info in infoList)
            {
                string assetBundleName = info.Name;

                UnityEngine.GameObject obj = new UnityEngine.GameObject();
                obj.name = assetBundleName;
                obj.transform.parent = transform;

                AssetBundleLoader loader = obj.AddComponent<AssetBundleLoader>();
                loader.LoadAssetBundle(info);

                m_loaderList.Add(loader);
            }

            // With no bundles there is nothing to wait for, so loading finishes inside Enter.
            // FinishLoad clears m_updating, so Update does not finish a second time.
            if (m_loaderList.Count == 0)
            {
                FinishLoad();
            }
        }

        private void Update()
        {
            if (!m_updating)
            {
                return;
            }

            uint num = 0;
            foreach (AssetBundleLoader loader in m_loaderList)
            {
                if (loader.IsFinish())
                {
                    num++;
                }
            }

            if (num > m_loadedNum)
            {
                // Example: 2 of 8 loaded gives 2 / 8 * 100 = 25.
                uint percent = (uint)((float)num / m_loaderList.Count * 100);
                UIUpdate.Instance.SetProcess(percent);
                m_loadedNum = num;
            }

            if (num == m_loaderList.Count)
            {
                FinishLoad();
            }
        }

        private void FinishLoad()
        {
            foreach (AssetBundleLoader loader in m_loaderList)
            {
                UnityEngine.AssetBundle assetBundle = loader.GetAssetBundle();
                AssetBundleInfo info = loader.AssetBundleInfo;
                AssetBundleManager.Instance.AddAssetBundle(info.Name, assetBundle);

                // Bundles of type 3 are registered, but their assetList is not read.
                if (info.Type == 3)
                {
                    continue;
                }

                ListConfig<AssetInfo> assetListConfig = loader.GetAssetListConfig();
                List<AssetInfo> assetList = assetListConfig.GetInfoList();
                foreach (AssetInfo assetInfo in assetList)
                {
                    AssetBundleManager.Instance.AddAssetInfo(assetInfo);
                }
            }

            // The bundles are already registered with AssetBundleManager, so only the loader
            // objects are destroyed here.
            foreach (AssetBundleLoader loader in m_loaderList)
            {
                UnityEngine.Object.Destroy(loader.gameObject);
            }
            m_loaderList.Clear();
            // Cleared before the state change, so Update stops polling and FinishLoad runs once
            // per Enter.
            m_updating = false;

            Upload.Instance.EventAnalytics(EventType.LOAD_END, string.Empty);
            GameStateManager.Instance.ChangeGameState(StateType.Login);
        }
    }
}
