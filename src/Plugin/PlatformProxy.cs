/*
 * Fronts the platform SDK as a singleton that forwards each call to one PlatformInterface
 * component. Init creates that component on first use, as a child object carrying
 * PlatformImplQuick, and then initialises it. Every other method dereferences m_impl without a
 * check, so Init must run before them or they throw NullReferenceException. Login first reopens
 * the network connection when NetworkClient reports that it needs rebuilding.
 */
using UnityEngine;
using Common;
using Network;

namespace Plugin
{
    /// <summary>
    /// 平台代理
    /// </summary>
    public class PlatformProxy : Singleton<PlatformProxy>
    {
        /// <summary>
        /// Set only by CreatePlatformImpl; stays null until the first Init.
        /// </summary>
        private PlatformInterface m_impl;

        public PlatformProxy() : base()
        {
        }

        /// <summary>
        /// 初始化SDK
        /// </summary>
        public void Init()
        {
            // A repeated Init reuses the existing component but still calls its Init again.
            if (m_impl == null)
            {
                CreatePlatformImpl();
            }

            m_impl.Init();
        }

        /// <summary>
        /// 登录平台
        /// </summary>
        public void Login()
        {
            // Runs before the SDK login, so the connection is reopened before the platform login
            // starts whenever NetworkClient asks for a rebuild.
            if (NetworkClient.Instance.CheckIsRebuildConnect())
            {
                NetworkClient.Instance.Connect();
            }

            m_impl.Login();
        }

        /// <summary>
        /// 登出
        /// </summary>
        public void Logout()
        {
            m_impl.Logout();
        }

        /// <summary>
        /// 支付
        /// </summary>
        public void Pay(PayItemType payItemType, uint productID, float amount)
        {
            m_impl.Pay(payItemType, productID, amount);
        }

        /// <summary>
        /// 角色数据同步
        /// </summary>
        public void SynchroRoleData(SynchroEvnetType eventType)
        {
            m_impl.SynchroRoleData(eventType);
        }

        /// <summary>     
        /// 退出
        /// </summary>
        public void Exit()
        {
            m_impl.Exit();
        }

        public bool ExitDlgSupported()
        {
            return m_impl.ExitDlgSupported();
        }

        public bool UserCenterSupported()
        {
            return m_impl.UserCenterSupported();
        }

        public void UserCenter()
        {
            m_impl.UserCenter();
        }

        public void ShowToolBar()
        {
            m_impl.ShowToolBar();
        }

        public void HideToolBar()
        {
            m_impl.HideToolBar();
        }

        /// <summary>
        /// 创建平台实现
        /// </summary>
        private void CreatePlatformImpl()
        {
            GameObject obj = new GameObject();
            obj.name = "PlatformImpl";
            // Parenting under the proxy keeps the component in its hierarchy, so destroying the
            // proxy object destroys this one too.
            obj.transform.parent = transform;
            // The concrete platform is fixed here; using another SDK means changing this type.
            m_impl = obj.AddComponent<PlatformImplQuick>();
        }
    }
}
