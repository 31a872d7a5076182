using UnityEngine;

namespace Plugin
{
    /// <summary>
    /// 平台接口
    /// </summary>
    public abstract class PlatformInterface : MonoBehaviour
    {
        /// <summary>
        /// 初始化平台
        /// </summary>
        public abstract void Init();

        /// <summary>
        /// 登录
        /// </summary>
        public abstract void Login();

        /// <summary>
        /// 登出
        /// </summary>
        public abstract void Logout();

        /// <summary>
        /// 支付
        /// </summary>
        /// <param name="productID"> product id </param>
        /// <param name="amount"> amount </param>
        public abstract void Pay(PayItemType payItemType, uint productID, float amount);

        /// <summary>
        /// 推送角色数据
        /// </summary>
        /// <param name="eventType"></param>
        public abstract void SynchroRoleData(SynchroEvnetType eventType);

        /// <summary>
        /// 退出
        /// </summary>
        public abstract void Exit();

        /// <summary>
        /// Optional platform features default to unsupported, and their actions do nothing.
        /// MonoBehaviour lets implementations run coroutines.
        /// </summary>
        public virtual bool ExitDlgSupported()
        {
            return false;
        }

        public virtual bool UserCenterSupported()
        {
            return false;
        }

        public virtual void UserCenter()
        {
   
        }

        public virtual void ShowToolBar()
        {
           
        }

        public virtual void HideToolBar()
        {
           
        }
    }
}
