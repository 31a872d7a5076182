/*
 * Marks one step of the newbie guide: it anchors its sprite over a clickable object and registers
 * a highlight object with the guide popup. When clicked, it records the step, hides itself and
 * notifies Lua and the popup. InitNormalPoint or InitTriggerPoint must run before Unity calls
 * Start, because Start subscribes OnClick to the click object that Init stores. Highlight raises
 * the highlight object's panel depth and CancelHighlight puts it back.
 */
using UnityEngine;
using Common;
using Network;
using Protocol;

namespace UILogic
{
    public class NewbieGuidePoint : MonoBehaviour
    {
        /// <summary>
        /// Panel depth used while highlighted; Highlight saves the panel's own depth in
        /// m_defaultDepth before raising it to this value.
        /// </summary>
        private const int c_highlightDepth = 11000;
        
        public UILabel m_pointContentLabel;
        public UISprite m_anchorsSprite;

        private GameObject m_highlightObj;
        private GameObject m_clickObj;
        private int m_defaultDepth;
        /// <summary>
        /// Set once OnClick has been unsubscribed, either by a click or by RemoveClickEvent.
        /// </summary>
        private bool mAlreadyRemoveClick = false;

        void Start()
        {
            BindingEvent();
        }

        void Init(GameObject highlightObj, GameObject clickObj)
        {
            m_highlightObj = highlightObj;
            m_clickObj = clickObj;

            // Falls back to a child named AnchorsSprite when the inspector field is empty; if
            // neither exists, no anchoring is done.
            if (m_anchorsSprite == null)
            {
                Transform widgetTransform = this.transform.FindChild("AnchorsSprite");
                if (widgetTransform != null)
                {
                    m_anchorsSprite = widgetTransform.GetComponent<UISprite>();
                }
            }

            if (m_anchorsSprite != null)
            {
                // Anchors the sprite to clickObj with zero offsets so it sits exactly over the
                // object the player must tap.
                m_anchorsSprite.SetAnchor(clickObj, 0, 0, 0, 0);
            }
        }

        public void InitNormalPoint(GameObject highlightObj, GameObject clickObj)
        {
            Init(highlightObj, clickObj);
            Singleton<PopupManager>.Instance.NewbieGuidePopup.AddNormalHighlightGO(highlightObj);
        }

        public void InitTriggerPoint(GameObject highlightObj, GameObject clickObj)
        {
            Init(highlightObj, clickObj);
            Singleton<PopupManager>.Instance.NewbieGuidePopup.AddTriggerHighlightGO(highlightObj);
        }

        void BindingEvent()
        {
            UIEventListenerEx.Get(m_clickObj).onClick += OnClick;
        }

        public void Highlight()
        {
            var panel = m_highlightObj.transform.GetComponent<UIPanel>();
            if (panel != null)
            {
                m_defaultDepth = panel.depth;
                panel.depth = c_highlightDepth;
            }
        }

        public void CancelHighlight()
        {
            var panel = m_highlightObj.transform.GetComponent<UIPanel>();
            if (panel != null)
            {
                panel.depth = m_defaultDepth;
            }
        }

        void OnClick(GameObject go)
        {
            // While offline, the click only starts reconnection and returns, so the point stays
            // visible and subscribed and the same tap can be retried.
            if (!NetworkClient.Instance.IsConnected())
            {
                ReconnectServer.Instance.OnDisconnected();
                return;
            }

            Upload.Instance.NewbieEventAnalytics(gameObject.name);
            // Unsubscribing here means each point answers only one successful click.
            UIEventListenerEx.Get(m_clickObj).onClick -= OnClick;
            mAlreadyRemoveClick = true;

            CancelHighlight();
            BitUnity.SetActiveSelf(this.gameObject, false);

            // 调用lua接口，客户端向服务器发送消息
            LuaScript.CallLuaMethod.Instance.NewbieGuideClickPoint(gameObject.name);

            // 当点击下一处"触发"式新手引导点
            // NewbieGuidePopup中有无相关触发引导存在定时计数器，重新开始计数
            Singleton<PopupManager>.Instance.NewbieGuidePopup.ReCountdownShow();
        }

        // 点击一个静态界面上的按钮后，界面会跳转，这种情况不需要下一步引导
        // 有些情况下，界面虽然不会跳转，但整体都属于加强教学，也不需要下一步引导
        public void RemoveClickEvent()
        {
            // The flag stops a second unsubscription after OnClick has already removed the
            // handler, and a null click object is skipped.
            if (!mAlreadyRemoveClick && m_clickObj != null)
            {
                UIEventListenerEx.Get(m_clickObj).onClick -= OnClick;
                mAlreadyRemoveClick = true;
            }
        }
    }
}
