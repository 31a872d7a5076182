/*
 * Keeps a static reference to the first instance that starts. On start, every instance creates
 * each prefab listed in UILogicPrefabConfig as a child of its own GameObject.
 */
using System.Collections.Generic;
using UnityEngine;
using Common;
using Config;

namespace UILogic
{
    /// <summary>
    /// 名称：UILogic脚本
    /// 描述：
    /// 功能：
    /// </summary>
    public class UILogicScript : MonoBehaviour
    {
        /// <summary>
        /// 单例
        /// </summary>
        private static UILogicScript mInstance;

        static UILogicScript()
        {
        }

        /// <summary>
        /// 获得单例
        /// </summary>
        public static UILogicScript Instance
        {
            // Stays null until some instance's Start has run.
            get { return mInstance; }
        }
                
        /// <summary>
        /// 脚本初始化
        /// </summary>
        private void Start()
        {
            // A later instance does not replace the stored one, but it still runs Init and adds
            // its own copies of the prefabs.
            if (mInstance == null)
            {
                mInstance = this;
            }

            Init();
        }
        /// <summary>
        /// 初始化
        /// </summary>
        private void Init()
        {
            List<UILogicPrefabInfo> list = ConfigManager.Instance.UILogicPrefabConfig.GetInfoList();
            for (int index = 0; index < list.Count; index++)
            {
                string path = list[index].PrefabPath;
                NGUITools.AddChild(gameObject, ResourcesManager.LoadPrefab(path));
            }
        }
    }
}
