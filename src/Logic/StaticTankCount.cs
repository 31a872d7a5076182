/*
 * Creates a screen-space label from a configured prefab under the shared follow-target UI root,
 * pins it to a 3D bind point through UIFollowTarget, and shows a number in it.
 */
using UnityEngine;
using Common;

namespace Logic
{
    public class StaticTankCount : MonoBehaviour
    {
        private UnityEngine.GameObject m_uiObject;
        private UILabel m_label;

        protected virtual void OnDisable()
        {
            if (m_uiObject != null)
            {
                // The label is parented under the follow-target UI root, not under this object, so
                // it has to be destroyed here explicitly when this component is disabled.
                DestroyImmediate(m_uiObject);
            }
        }

        public void Create(Transform bindPoint)
        {
            var info = Common.Singleton<Config.ConfigManager>.Instance.PrefabConfig.GetInfo();
            GameObject ui = Common.ResourcesManager.LoadPrefab(info.staticTankUIPrefab);
            m_uiObject = NGUITools.AddChild(FollowTargetUIRoot.RootObject, ui);
            m_label = m_uiObject.GetComponentInChildren<UILabel>();

            UIFollowTarget follow = m_uiObject.AddComponent<UIFollowTarget>();
            follow.target = bindPoint;
        }

        public void Destroy()
        {
            Destroy(m_uiObject);
        }

        //设置是否处理可视状态
        public void SetVisible(bool visible)
        {
            if (m_uiObject != null)
            {
                Common.BitUnity.SetActiveSelf(m_uiObject, visible);
            }
        }

        public void SetCount(uint count)
        {
            if (m_label != null)
            {
                m_label.text = "" + count;
            }
        }
    }
}
