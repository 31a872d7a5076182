using UnityEngine;

namespace Scene
{
    /// <summary>
    /// 场景切换基类
    /// 加载场景Enter
    /// 销毁场景Leave
    /// </summary>
    public abstract class SceneInterface : MonoBehaviour
    {
        /// <summary>
        /// Can run again on the same object after Leave, since scenes are reused.
        /// </summary>
        public abstract void Enter();
        public abstract void Leave();
    }
}
