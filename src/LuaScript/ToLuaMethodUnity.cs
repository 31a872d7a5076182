/*
 * Unity-side helpers for Lua. Component lookups resolve a class name to a Type by reflection on
 * the executing assembly and return null with a logged error when the name is unknown. There are
 * also helpers to list or destroy direct children, and timers and click events keyed by a Lua
 * function name through TimerManager and LuaEventManager. The rest are small NGUI sprite tweaks
 * and lookups of named objects inside a UI or popup.
 */
using System;
using UnityEngine;
using System.Reflection;
using LuaInterface;

namespace LuaScript
{
    public static class ToLuaMethodUnity
    {
        public static Type GetType(string className)
        {
            // Only the assembly containing this code is searched, and Assembly.GetType expects the
            // namespace-qualified name. It returns null rather than throwing when no type matches.
            Assembly assembly = Assembly.GetExecutingAssembly();
            return assembly.GetType(className);
        }

        public static UnityEngine.Component GetComponent(UnityEngine.GameObject gameObject, string className)
        {
            Type type = GetType(className);
            // An unknown class name is logged with a CallCS prefix and returned to Lua as null
            // instead of throwing. The two methods that follow behave the same way.
            if (type == null)
            {
                Common.Output.Error("CallCS.GetComponent() type = " + className + " error!");
                return null;
            }

            return gameObject.GetComponent(type);
        }

        public static UnityEngine.Component GetComponentInChildren(UnityEngine.GameObject gameObject, string className)
        {
            Type type = GetType(className);
            if (type == null)
            {
                Common.Output.Error("CallCS.GetComponentInChildren() type = " + className + " error!");
                return null;
            }

            return gameObject.GetComponentInChildren(type);
        }

        public static UnityEngine.Component[] GetComponentsInChildren(UnityEngine.GameObject gameObject, string className)
        {
            Type type = GetType(className);
            if (type == null)
            {
                Common.Output.Error("CallCS.GetComponentsInChildren() type = " + className + " error!");
                return null;
            }

            return gameObject.GetComponentsInChildren(type);
        }

        public static Transform[] GetAllChild(UnityEngine.GameObject gameObject)
        {
            // Only direct children are collected, in sibling order. A GameObject with no children
            // yields an empty array, not null.
            int count = gameObject.transform.childCount;
            Transform[] childs = new Transform[count];
            for (int i = 0; i < count; ++i)
            {
                childs[i] = gameObject.transform.GetChild(i);
            }

            return childs;
        }

        public static void ClearChild(UnityEngine.GameObject gameObject)
        {
            int count = gameObject.transform.childCount;
            // Unity's Object.Destroy is deferred to the end of the frame, so the children still
            // sit under the transform, and childCount is unchanged, when this method returns.
            for (int i = count-1; i >= 0; --i)
            {
                UnityEngine.GameObject.Destroy(gameObject.transform.GetChild(i).gameObject);
            }
        }

        public static AnimationClip PlayAnimation(UnityEngine.GameObject gameObject, string animationName)
        {
            return Common.Util.PlayAnimation(gameObject, animationName);
        }

        public static void CreateTimer(string funcName, float delayTime, float repeatRate)
        {
            // Timers are identified by the Lua function name, and KillTimer must be given the same
            // name to stop one.
            Common.Singleton<Common.TimerManager>.Instance.CreateTimer(funcName, delayTime, repeatRate);
        }

        public static void KillTimer(string funcName)
        {
            Common.Singleton<Common.TimerManager>.Instance.KillTimer(funcName);
        }

        public static void SetSpriteFillAmount(UISprite sprite, float percent)
        {
            if (sprite != null)
            {
                sprite.fillAmount = percent;
            }
            else
            {
                Debug.LogError("SetSpriteFillAmount error: sprite is null");
            }
        }

        public static void SetSpriteColor(UISprite sprite, float r, float g, float b)
        {
            // Channels are given on a 0–255 scale and divided by 255 in float arithmetic, and
            // alpha is left at 1. For example, (255, 128, 0) becomes about (1, 0.502, 0).
            sprite.color = new Color(r / 255, g / 255, b / 255);
        }

        public static void AddClickEvent(GameObject clickGO, string luaFunc)
        {
            Common.Singleton<LuaEventManager>.Instance.AddClickEvent(clickGO, luaFunc);
        }

        public static void RemoveClickEvent(GameObject clickGO, string luaFunc)
        {
            Common.Singleton<LuaEventManager>.Instance.RemoveClickEvent(clickGO, luaFunc);
        }

        public static void AssignLocalPosition(GameObject leftGO, GameObject rightGO)
        {
            // Only the local position is copied. If the two objects have different parents, their
            // world positions will still differ.
            leftGO.transform.localPosition = rightGO.transform.localPosition;
        }

        public static void SetSpriteVisible(UISprite sprite, bool visible)
        {
            // Toggles the sprite's whole GameObject, not just the sprite component.
            Common.BitUnity.SetActiveSelf(sprite.gameObject, visible);
        }

        public static UnityEngine.GameObject FindObjInUI(uint uiType, string objName)
        {
            return Common.Singleton<UILogic.UIManager>.Instance.FindObjInUI((UILogic.UIType)uiType, objName);
        }

        public static UnityEngine.GameObject FindObjInPopup(uint popupType, string objName)
        {
            return Common.Singleton<UILogic.PopupManager>.Instance.FindObjInPopup((UILogic.PopupType)popupType, objName);
        }
    }
}
