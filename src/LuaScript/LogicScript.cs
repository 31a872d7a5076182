/*
 * Base component for objects driven by a Lua script. It derives the script name from the
 * GameObject's name and keeps a flat list of the object and all its descendants, so Lua can look
 * up children and components by name. Within this class the list is filled only by
 * RefreshChildList, so lookups before that call find nothing and log an error.
 */
using System.Collections.Generic;
using UnityEngine;
using Common;

namespace LuaScript
{
    public abstract class LogicScript : MonoBehaviour
    {
        /// <summary>
        /// Filled by GetScriptName on first use; null means not yet computed.
        /// </summary>
        protected string m_scriptName = null;
        protected List<Transform> m_childList = new List<Transform>();

        protected LogicScript()
        {
        }

        public string GetScriptName()
        {
            if (m_scriptName == null)
            {
                string name = transform.name;
                // Unity appends "(Clone)" to instantiated copies, so "ShopUI(Clone)" and "ShopUI"
                // both map to the script ShopUI; a later rename is not seen because the result is
                // cached.
                m_scriptName = name.Replace("(Clone)", string.Empty);
            }
            return m_scriptName;
        }

        /// <summary>
        /// 尋找子物件
        /// </summary>
        public GameObject FindChildObject(string objectName)
        {
            // Linear search in list order, so among duplicate names the one added first wins.
            foreach (Transform child in m_childList)
            {
                if (child.name == objectName)
                {
                    return child.gameObject;
                }
            }

            Output.Error("LogicScript.FindChildObject() name " + objectName + " does not exist!");
            return null;
        }

        /// <summary>
        /// 尋找物件上的組件
        /// </summary>
        public Component FindObjectComponent(string objectName, string componentName)
        {
            GameObject go = FindChildObject(objectName);
            if (go == null)
            {
                return null;
            }
            // Lookup is by type name string; a missing component logs an error but still returns
            // null.
            Component c = go.GetComponent(componentName);
            if (c == null)
            {
                Output.Error("LogicScript.FindObjectComponent() componentName = " + componentName + " error!");
            }
            return c;
        }

        /// <summary>
        /// 刷新取得子物件
        /// </summary>
        public void RefreshChildList()
        {
            // Clearing first keeps repeated refreshes from duplicating entries.
            m_childList.Clear();
            GetAllChild(transform);
        }

        protected void GetAllChild(Transform treeSource)
        {
            if (treeSource.childCount > 0)
            {
                for (int i = 0; i < treeSource.childCount; i++)
                {
                    GetAllChild(treeSource.GetChild(i));
                }
            }

            // Each node is added after all its descendants, so for root A with child B holding C
            // the list is C, B, A, and the root itself is included.
            m_childList.Add(treeSource);
        }

        protected void OnDestroy()
        {
            Singleton<LogicScriptManager>.Instance.ClearMemory();
        }
    }
}
