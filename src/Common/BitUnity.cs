using UnityEngine;

namespace Common
{
    public static class BitUnity
    {
        /// <summary>
        /// 设置激活或隐藏
        /// </summary>
        /// <param name="go"></param>
        /// <param name="isActive"></param>
        public static void SetActiveSelf(this GameObject go, bool isActive)
        {
            // Unity's bool conversion is false for destroyed objects as well as null, so both are
            // skipped.
            if (go)
            {
                go.SetActive(isActive);
            }
        }
        
        /// <summary>
        /// 获取是否激活或者隐藏
        /// </summary>
        /// <param name="go"></param>
        /// <returns></returns>
        public static bool GetActiveSelf(this GameObject go)
        {
            // No such check here: the caller must pass a live object.
            return go.activeSelf;
        }
    }
}
