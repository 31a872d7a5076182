/*
 * Loads assets by name from the bundle copy held by AssetBundleManager, and falls back to
 * Resources.Load when that lookup returns null. All four loaders take the same two steps and
 * differ only in asset type. The as cast makes the fallback return null, rather than throw, when a
 * resource exists under that name with another type.
 */
using UnityEngine;


namespace Common
{
    public static class ResourcesManager
    {
        public static GameObject LoadPrefab(string resName)
        {
            // 若有同名bundle资源优先加载
            GameObject go = null;
            go = Singleton<AssetBundleManager>.Instance.LoadResource<GameObject>(resName);
            if (go == null)
            {
                // If neither source has an object of this name and type, the result is null, so
                // callers must check it.
                go = Resources.Load(resName) as GameObject;
            }
            return go;
        }

        public static TextAsset LoadTextAsset(string resName)
        {
            TextAsset textAsset = null;
            textAsset = Singleton<AssetBundleManager>.Instance.LoadResource<TextAsset>(resName);
            if (textAsset == null)
            {
                textAsset = Resources.Load(resName) as TextAsset;
            }           
            return textAsset;
        }

        public static AnimationClip LoadAnimationClip(string resName)
        {
            AnimationClip clip = null;          
            clip = Singleton<AssetBundleManager>.Instance.LoadResource<AnimationClip>(resName);
            if (clip == null)
            {
                clip = Resources.Load(resName) as AnimationClip;
            }           
            return clip;
        }

        public static AudioClip LoadAudioClip(string resName)
        {
            AudioClip clip = null;
            clip = Singleton<AssetBundleManager>.Instance.LoadResource<AudioClip>(resName);
            if (clip == null)
            {
                clip = Resources.Load(resName) as AudioClip;
            }
            return clip;
        }
    }
}
