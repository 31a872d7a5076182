/*
 * Keeps two lookups: loaded AssetBundles keyed by the name given to AddAssetBundle, and AssetInfo
 * records keyed by their RelativePath. LoadResource maps a resource path to its AssetInfo, then to
 * the bundle named by that record's AssetBundleName, and loads AssetName from it as type T. A
 * resource can therefore load only after both its AssetInfo and its bundle have been registered.
 * The destroy methods unload bundles and remove them from the lookup, while the registered
 * AssetInfo records stay in place.
 */
using UnityEngine;

using System;
using System.Collections.Generic;

namespace Common
{
    using Config;

	/// <summary>
	/// AssetBundle管理器
	/// </summary>
    public class AssetBundleManager : Singleton<AssetBundleManager>
    {
		/// <summary>
		/// AssetBundle对象字典容器
		/// </summary>
        private Dictionary<string, AssetBundle> m_assetBundleDict = new Dictionary<string, AssetBundle>();
        private Dictionary<string, AssetInfo> m_assetInfoDict = new Dictionary<string, AssetInfo>();

        /// <summary>
        /// 构造函数
        /// </summary>
        public AssetBundleManager()
        {
            
        }

        public void Init()
        {
        }
		
        /// <summary>
        /// 添加AssetBundle对象
        /// </summary>
		public void AddAssetBundle(string name, AssetBundle assetBundle)
		{
			// Dictionary.Add throws on a name that is already present, so a bundle must be
			// destroyed before the same name can be registered again.
			m_assetBundleDict.Add(name, assetBundle);
		}
		
        /// <summary>
        /// 添加AssetInfo对象
        /// </summary>
		public void AddAssetInfo(AssetInfo assetInfo)
		{
			// Also throws on a repeated RelativePath; this key is the resName that LoadResource
			// looks up.
			m_assetInfoDict.Add(assetInfo.RelativePath, assetInfo);
		}
			
        /// <summary>
        /// 获取AssetBundle对象
        /// </summary>
		private AssetBundle GetAssetBundle(string assetBundleName)
		{
			if (!m_assetBundleDict.ContainsKey(assetBundleName))
			{
				Output.Error("AssetBundleManager.GetAssetBundle() dictionary key " + assetBundleName + " does not exist!");
				// LoadAllResource, LoadAllByType and LoadResource use the returned bundle
				// directly, so their bundle names must already be registered.
				return null;
			}
			return m_assetBundleDict[assetBundleName];
		}
			
        /// <summary>
        /// 销毁AssetBundle对象
        /// </summary>
        public void DestroyAssetBundle(string assetBundleName, bool unloadAllLoadObjects)
        {
            if (m_assetBundleDict.ContainsKey(assetBundleName))
            {
                AssetBundle bundle = m_assetBundleDict[assetBundleName];
                bundle.Unload(unloadAllLoadObjects);
                m_assetBundleDict.Remove(assetBundleName);
            }
        }
			
        /// <summary>
        /// 销毁AssetBundle字典容器内所有AssetBundle对象
        /// </summary>
        public void DestroyAllAssetBundle(bool unloadAllLoadObjects)
        {
            foreach (AssetBundle bundle in m_assetBundleDict.Values)
            {
                bundle.Unload(unloadAllLoadObjects);
            }
            // Cleared after the loop, because removing entries while enumerating Values would
            // throw.
            m_assetBundleDict.Clear();
        }
			
        /// <summary>
        /// 加载AssetBundle内的所有资源
        /// </summary>
        public void LoadAllResource(string assetBundleName)
        {
            AssetBundle bundle = GetAssetBundle(assetBundleName);
            bundle.LoadAll();
        }
			
        /// <summary>
        /// 加载AssetBundle内指定类型的所有资源
        /// </summary>
        public void LoadAllByType(string assetBundleName, Type type)
        {
            AssetBundle bundle = GetAssetBundle(assetBundleName);
            bundle.LoadAll(type);
        }

        /// <summary>
        /// 加载资源
        /// </summary>
        public T LoadResource<T>(string resName) where T : UnityEngine.Object
        {
            if (!m_assetInfoDict.ContainsKey(resName))
            {
                // An unregistered resName returns null without logging, unlike a missing bundle.
                return null;
            }
            AssetInfo assetInfo = m_assetInfoDict[resName];
            AssetBundle bundle = GetAssetBundle(assetInfo.AssetBundleName);
            T retObj = bundle.Load(assetInfo.AssetName, typeof(T)) as T;
            return retObj;
        }
    }
}
