/*
 * Holds the single LuaScriptMgr that hosts the Lua state. Init creates and starts it once,
 * InitLogicScript loads a behaviour's Lua file and binds its Unity objects, CallMethod invokes
 * functions by name, and Destroy tears it down. Init must run before InitLogicScript or
 * CallMethod, since both use the instance directly.
 */
using UIWidgets;
using UnityEngine;
using Common;
using Module.Log;

namespace LuaScript
{
    public class LogicScriptManager : Singleton<LogicScriptManager>
    {
        private LuaScriptMgr m_luaScriptMgr = null;

        public LogicScriptManager()
        {
        }

        void OnDestroy()
        {
            Destroy();
        }

        public void Init()
        {
            // Repeated calls do nothing while an instance exists.
            if (m_luaScriptMgr == null)
            {
                m_luaScriptMgr = new LuaScriptMgr();
                m_luaScriptMgr.Start();
            }
        }

        /// <summary>
        /// 重置
        /// </summary>
        public void Reset()
        {
            // Destroy sets the instance to null, which is what lets Init build a fresh one.
            Destroy();
            Init();
        }

        /// <summary>
        /// 清除記憶體
        /// </summary>
        public void ClearMemory()
        {
        }

        /// <summary>
        /// 初始化指定腳本
        /// </summary>
        public void InitLogicScript<T>(string path, T script) where T : LogicScript
        {
            string scriptName = script.GetScriptName();
            // The file path is the given prefix plus the script name, so the prefix should end
            // with its separator.
            m_luaScriptMgr.DoFile(path + scriptName);
            LuaInterface.LuaState luaState = m_luaScriptMgr.lua;
            luaState[scriptName + ".transform"] = script.transform;
            luaState[scriptName + ".gameObject"] = script.gameObject;
            luaState[scriptName + ".script"] = script;
            // The transform, gameObject and script fields are set before the Lua Init runs, so
            // Init can use them.
            m_luaScriptMgr.CallLuaFunction(scriptName + ".Init");
        }

        /// <summary>
        /// 執行方法
        /// </summary>
        public void CallMethod(string functionName, params object[] args)
        {
            m_luaScriptMgr.CallLuaFunction(functionName, args);
        }

        /// <summary>
        /// 銬毀
        /// </summary>
        private void Destroy()
        {
            if (m_luaScriptMgr != null)
            {
                // Lua garbage is collected before the manager is destroyed; the full .NET
                // collection after it runs whether or not an instance existed.
                m_luaScriptMgr.LuaGC();
                m_luaScriptMgr.Destroy();
                m_luaScriptMgr = null;
            }

            System.GC.Collect();
        }
    }
}
