/*
 * Holds the single root object under which the overhead follow UI is created, exposed statically
 * once Awake runs. Static helpers fade its children or its own panel, rescale the children, and
 * toggle the root. The toggle records whether the root was left on, so ResetRootObjectActive can
 * restore that choice later.
 */
using Common;
using UILogic;
using UnityEngine;

namespace Logic
{
    public class FollowTargetUIRoot : MonoBehaviour
    {
        private static GameObject m_rootObject = null;

        /// <summary>
        /// Starts at 1, so ResetRootObjectActive shows the root until SetRootObjectActive turns it
        /// off.
        /// </summary>
        private static int m_isOpenBuildingTips = 1;      //1表示打开状态

        public static GameObject RootObject  //由建筑提示信息调用
        {
            get { return m_rootObject; }
        }

        public static int IsOpenBuildingTips
        {
            get { return m_isOpenBuildingTips; }
        }

        private void Awake()
        {
            // Set in Awake; the static helpers all read it, so they need an Awake to have run.
            m_rootObject = gameObject;
        }

        /// <summary>
        /// 设置跟随UI是否显示
        /// </summary>
        /// <param name="visible"></param>
        public static void SetVisible(bool visible)
        {
            foreach (Transform childTranform in m_rootObject.transform)
            {
                UIPanel uiPanel = childTranform.gameObject.GetComponent<UIPanel>();
                if (visible)
                {
                    // Fades with alpha instead of deactivating, so the children stay active; each
                    // child is expected to carry a UIPanel.
                    uiPanel.alpha = 1;
                }
                else
                {
                    uiPanel.alpha = 0.01f;
                }
            }
        }
        public static void OpenOrClosePanel(bool b)
        {
            // Acts on the root's own panel, if it has one, not on the children.
            UIPanel UI = RootObject.GetComponent<UIPanel>();
            if (UI != null)
            {
                if (b)
                {
                    UI.alpha = 1;
                }
                else
                {
                    UI.alpha = 0.01f;
                }
            }
        }
        /// <summary>
        /// 设置跟随UI的大小
        /// </summary>
        /// <param name="scale">Scale.</param>
        public static void SetScale(Vector3 scale)
        {
            foreach (Transform childTranform in m_rootObject.transform)
            {
                childTranform.localScale = scale;
            }
        }

        //是否打开建筑提示信息
        public static void SetRootObjectActive()
        {
            bool isActive = m_rootObject.activeSelf;
            m_rootObject.SetActive(!isActive);

            // isActive is the state before the toggle, so turning the root off stores 0 and
            // turning it on stores 1.
            if (isActive == true)
            {
                m_isOpenBuildingTips = 0;
            }
            else
            {
                m_isOpenBuildingTips = 1;
            }
        }

        //重置建筑提示信息的状态
        public static void ResetRootObjectActive()
        {
            if (m_isOpenBuildingTips != 0)
            {
                m_rootObject.SetActive(true);
            }
            else
            {
                m_rootObject.SetActive(false);
            }
        }
    }
}
