/*
 * UI item that loads a Lua logic script from the "logic/" path, binds child click events to Lua
 * functions, and disposes those functions when the object is destroyed.
 */
using UnityEngine;
using System.Collections.Generic;
using LuaInterface;

namespace LuaScript
{
    public class UIItemScript : LogicScript
    {
        protected const string c_path = "logic/";
        protected List<LuaInterface.LuaFunction> m_luaFunList = new List<LuaInterface.LuaFunction>();

        public UIItemScript()
        { }

        public void Init()
        {
            // The child list is refreshed before the Lua script is initialised, so child lookups
            // made during that setup see current children.
            RefreshChildList();

            Common.Singleton<LogicScriptManager>.Instance.InitLogicScript<UIItemScript>(c_path, this);
        }

        protected void OnDestroy()
        {
            base.OnDestroy();

            // Bound Lua functions are released after the base teardown has run.
            ClearBindEvent();
        }

        public void AutoBindingMember()
        {
        }

        public void AutoBindingEvent()
        {
        }

        // 获取ItemObj
        public GameObject GetItemObj()
        {
            return this.gameObject;
        }

        /// <summary>
        /// This replaces any onClick handler already on the object. The luafunc is added to the
        /// list once when it is bound.
        /// </summary>
        public void BindClickEvent(string objectName, LuaInterface.LuaFunction luafunc)
        {
            GameObject clickObject = FindChildObject(objectName);
            UIEventListenerEx.Get(clickObject).onClick = delegate(UnityEngine.GameObject go) 
            {
                luafunc.Call(new object[] { clickObject });
            };
            // Keeps the function so ClearBindEvent can dispose it later.
            m_luaFunList.Add(luafunc);
        }

        public void ClearBindEvent()
        {
            for (int i = 0; i < m_luaFunList.Count; ++i )
            {
                // Disposed entries are set to null rather than removed, so a later call skips them
                // instead of disposing them twice.
                if (m_luaFunList[i] != null)
                {
                    m_luaFunList[i].Dispose();
                    m_luaFunList[i] = null;
                }
            }
        }

    }
}
