/*
 * Serves as the parent object for UI screens. On Start it registers itself with the logic-script
 * manager under the manager path. UIInstantiate loads a prefab, attaches it as a child on this
 * object's layer, applies the Adjust adaptations to its root and sprites, and calls Init before
 * returning the screen script.
 */
using UnityEngine;
using UILogic;

namespace LuaScript
{
    public class UIManagerScript : LogicScript
    {
        private const string m_path = "manager/";

        private void Start()
        {
            Common.Singleton<LogicScriptManager>.Instance.InitLogicScript<UIManagerScript>(m_path, this);
        }

        public UIScript UIInstantiate(string prefab)
        {
            GameObject prefabObj = Common.ResourcesManager.LoadPrefab(prefab);
            GameObject addChild = NGUITools.AddChild(gameObject, prefabObj);
            NGUITools.SetLayer(addChild, gameObject.layer);
            UIScript ls = addChild.GetComponent<UIScript>();
            Adjust.Instance.AdaptiveUI(ls.Root);
            Adjust.Instance.AdaptiveBackground(ls.BackgroundSprite);
            Adjust.Instance.AdaptiveFullScreenSprite(ls.FullScreenSprite);
            // Init runs only after the root and sprites are adapted, so the screen registers with
            // its layout already adjusted.
            ls.Init();
            return ls;
        }

        protected void OnDestroy()
        {
            base.OnDestroy();
        }
    }
}
