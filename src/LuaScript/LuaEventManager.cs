/*
 * Tracks click handlers that route UIEventListener clicks on GameObjects to named Lua functions.
 * Each registration stores the GameObject, the function name and the exact delegate added to
 * onClick, so RemoveClickEvent can later unsubscribe that same delegate instance.
 */
using System.Collections.Generic;
using UIWidgets;
using UnityEngine;
using Common;

namespace LuaScript
{
    /// <summary>
    /// 公用委托事件结构体
    /// </summary>
    public class DelegateEvent
    {
        public GameObject GO;
        public string LuaFunc;
        /// <summary>
        /// The delegate instance must be kept, because a new lambda with the same body would not
        /// match when removed from onClick.
        /// </summary>
        public UIEventListener.VoidDelegate GODelegate;
    }

    public class LuaEventManager : Singleton<LuaEventManager>
    {
        private List<DelegateEvent> mDelEventList = new List<DelegateEvent>();

        public LuaEventManager()
        {
        }

        void OnDestroy()
        {
            Destroy();
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        private void Destroy()
        {
            // Only the list is emptied; delegates already added to onClick stay attached, and the
            // same pair can then be registered again.
            mDelEventList.Clear();
        }

        /// <summary>
        /// 清除数据
        /// </summary>
        public void ClearData()
        {
            Destroy();
        }

        /// <summary>
        /// 添加点击事件
        /// </summary>
        public void AddClickEvent(GameObject clickGO, string luaFunc)
        {
            // Each pair of GameObject and Lua function is registered at most once, and repeats
            // return early, though one object may carry several different functions.
            foreach (var item in mDelEventList)
            {
                if (clickGO == item.GO && luaFunc == item.LuaFunc)
                {
                    return;
                }
            }

            DelegateEvent delEvent = new DelegateEvent();
            delEvent.GO = clickGO;
            delEvent.LuaFunc = luaFunc;
            delEvent.GODelegate = (go) =>
            {
                // The Lua function receives the GameObject captured at registration rather than
                // the go argument of the click.
                Singleton<LogicScriptManager>.Instance.CallMethod(luaFunc, clickGO);
            };

            UIEventListener.Get(clickGO).onClick += delEvent.GODelegate;
            mDelEventList.Add(delEvent);
        }

        /// <summary>
        /// 移除点击事件
        /// </summary>
        public void RemoveClickEvent(GameObject clickGO, string luaFunc)
        {
            for (int i = 0; i < mDelEventList.Count; ++i)
            {
                DelegateEvent event_ = mDelEventList[i];
                if (clickGO == event_.GO && luaFunc == event_.LuaFunc && event_.GODelegate != null)
                {
                    UIEventListener.Get(clickGO).onClick -= event_.GODelegate;
                    mDelEventList.Remove(event_);
                    // Stopping after the first match keeps the loop valid after removing from the
                    // list being iterated.
                    break;
                }
            }
        }
    }
}
