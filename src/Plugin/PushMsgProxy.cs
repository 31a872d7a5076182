/*
 * Wraps the push-message component as a singleton. Init builds the PushMsgImpl child object on its
 * first call. It then registers the device's unique identifier as the push alias and
 * AppDefine.MAJOR_VERSION as the tag. Every other method checks m_impl first. Before Init or after
 * Release their calls do nothing, and GetToken returns an empty string instead of throwing.
 */
using UnityEngine;
using Common;

namespace Plugin
{
    public class PushMsgProxy : Singleton<PushMsgProxy>
    {
        private PushMsgInterface m_impl;

        public PushMsgProxy() : base()
        {
        }

        public void Init()
        {
            if (m_impl == null)
            {
                // Created once; later Init calls skip this block and only send the alias and tags
                // again.
                GameObject obj = new GameObject();
                obj.name = "PushMsgImpl";
                obj.transform.parent = transform;
                m_impl = obj.AddComponent<PushMsgImpl>();
            }

            // 设置设备ID为推送别名
            Singleton<PushMsgProxy>.Instance.SetAlias(SystemInfo.deviceUniqueIdentifier);

            // 设置APP版本为推送标签
            Singleton<PushMsgProxy>.Instance.SetTags(AppDefine.MAJOR_VERSION);
        }

        /// <summary>
        /// Only drops the reference; the child object is left in place, and a later Init creates a
        /// new one.
        /// </summary>
        public void Release()
        {
            m_impl = null;
        }

        public void SetAccessID(long accessID)
        {
            // Same guard in each forwarder: with no component the call is silently ignored.
            if (m_impl != null)
            {
                m_impl.SetAccessID(accessID);
            }
        }

        public void SetAccessKey(string accessKey)
        {
            if (m_impl != null)
            {
                m_impl.SetAccessKey(accessKey);
            }
        }

        public void StartPush()
        {
            if (m_impl != null)
            {
                m_impl.StartPush();
            }
        }

        public void StopPush()
        {
            if (m_impl != null)
            {
                m_impl.StopPush();
            }
        }

        public void SetAlias(string alias)
        {
            if (m_impl != null)
            {
                m_impl.SetAlias(alias);
            }
        }

        public void DelecteAlias(string alias)
        {
            if (m_impl != null)
            {
                m_impl.DelecteAlias(alias);
            }
        }

        public void SetTags(string tags)
        {
            if (m_impl != null)
            {
                m_impl.SetTags(tags);
            }
        }

        public void DeleteTags(string tags)
        {
            if (m_impl != null)
            {
                m_impl.DeleteTags(tags);
            }
        }

        public string GetToken()
        {
            // An empty string rather than null lets callers read the token before Init without a
            // null check.
            if (m_impl == null)
            {
                return string.Empty;
            }

            return m_impl.GetToken();
        }
    }
}
