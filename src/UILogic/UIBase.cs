/*
 * Abstract base for NGUI screens: a MonoBehaviour that owns a panel and a full-screen sprite. Show
 * activates mPanel, reports CurUIType to the Lua debug hooks, plays the shared entry clip on
 * mFullScreenSprite, and starts a timer for the clip length plus 0.1 seconds. That timer's
 * callback, RefreshUI, nudges the panel alpha and then calls CompleteShowCallback. Hide only
 * deactivates the panel and reports the hide. The other virtual lifecycle methods are empty hooks
 * for subclasses.
 */
namespace UILogic
{
    using UnityEngine;

    public abstract class UIBase : MonoBehaviour
    {
        /// <summary>
        /// Used twice: as the resource path LoadAnimationClip reads, and as the name under which
        /// the clip is stored in and played from the Animation component.
        /// </summary>
        protected const string cUIAniPath = "animations/CommonIn";
        public UIPanel mPanel;                                   // UI的Panel
        public UIRoot mRoot;                                     // UI的根部节点
        public UISprite mBackgroundSprite;                       // 背景图
        public UISprite mFullScreenSprite;                       // 全屏碰撞盒子
        /// <summary>
        /// Not set here; SetPanelActive casts it to int for the Lua show and hide debug calls, so
        /// an unassigned value reports the enum's default.
        /// </summary>
        [HideInInspector]
        public UIType CurUIType;                                 // 对应的UI类型
        /// <summary>
        /// Length in seconds of the last entry clip, written by Show and used to time the RefreshUI
        /// callback.
        /// </summary>
        private float mInAnimationLength;                        // 动画时长

        public float InAnimationLength
        {
            get
            {
                return this.mInAnimationLength;
            }
            set
            {
                if (this.mInAnimationLength != value)
                {
                    this.mInAnimationLength = value;
                }
            }
        }

        #region Private Method

        /// <summary>
        /// 当GameObject第一次执行Update()前调用。
        /// </summary>
        private void Start()
        {

        }

        /// <summary>
        /// 设置Panel是否为激活状态。
        /// </summary>
        /// <param name="isActive">激活状态标记</param>
        protected void SetPanelActive(bool isActive)
        {
            // With no panel assigned, nothing is toggled and neither Lua debug call is made.
            if (this.mPanel != null)
            {
                Common.BitUnity.SetActiveSelf(this.mPanel.gameObject, isActive);
                if (isActive)
                {
                    Common.Singleton<LuaScript.CallLuaMethod>.Instance.OnDebugShowUI((int)this.CurUIType);
                }
                else
                {
                    Common.Singleton<LuaScript.CallLuaMethod>.Instance.OnDebugHideUI((int)this.CurUIType);
                }
            }
        }

        #endregion Private Method

        #region Public Method

        /// <summary>
        /// 显示UI。
        /// </summary>
        public virtual void Show()
        {
            this.SetPanelActive(true);
            // PlayAnimation uses mFullScreenSprite's GameObject, so that field must be set.
            // Example: a 0.3 second clip stores 0.3 here and the timer below fires RefreshUI after
            // 0.4 seconds.
            this.InAnimationLength = this.PlayAnimation(cUIAniPath).length;

            // 设置UI构造完整后的回调
            Common.Singleton<Common.TimerManager>.Instance.CreateTimer(this.RefreshUI, this.InAnimationLength + 0.1f, 0f);
        }

        /// <summary>
        /// 隐藏UI。
        /// </summary>
        public virtual void Hide()
        {
            this.SetPanelActive(false);
        }

        /// <summary>
        /// 检测Widget是否丢失。
        /// </summary>
        public virtual void CheckWidgets()
        {

        }

        /// <summary>
        /// 初始化所有组件。
        /// </summary>
        public virtual void Init()
        {

        }

        /// <summary>
        /// 绑定UI组件事件。
        /// </summary>
        public virtual void BindingEvent()
        {

        }

        /// <summary>
        /// 重置组件数据。
        /// </summary>
        public virtual void Reset()
        {

        }

        /// <summary>
        /// 注册Manager Event及UI刷新需要的Event。
        /// UI必须实现此方法。
        /// </summary>
        public virtual void RegisterEvent()
        {

        }

        /// <summary>
        /// 完成UI构造后的回调
        /// </summary>
        protected virtual void CompleteShowCallback()
        {

        }

        #endregion Public Method

        #region Protecte Method

        /// <summary>
        /// 全屏按钮事件。
        /// </summary>
        protected void OnClickFullScreen(GameObject go)
        {
            // The GameObject parameter matches the click listener signature and is not read; any
            // click routed here just hides this UI.
            this.Hide();
        }

        /// <summary>
        /// 延迟隐藏UI。
        /// </summary>
        /// <param name="deltaSeconds"></param>
        protected void DelayHide(int deltaSeconds)
        {
            this.SetPanelActive(false);
        }

        /// <summary>
        /// Timer callback scheduled by Show; the int parameter fits the timer's callback signature.
        /// Unlike SetPanelActive, this needs mPanel to be non-null.
        /// </summary>
        protected void RefreshUI(int deltaSeconds)
        {
            // Writing 0 then 1 ends fully opaque but makes the alpha setter see a change even if
            // alpha was already 1, so NGUI refreshes the panel's widgets before the subclass hook
            // runs.
            this.mPanel.alpha = 0;
            this.mPanel.alpha = 1;
            this.CompleteShowCallback();
        }

        /// <summary>
        /// 播放动画。
        /// </summary>
        /// <param name="aniPath">动画路径</param>
        /// <returns>AnimationClip</returns>
        protected AnimationClip PlayAnimation(string aniPath)
        {
            return this.PlayAnimation(this.mFullScreenSprite.gameObject, aniPath);
        }

        /// <summary>
        /// 播放动画。
        /// </summary>
        /// <param name="uiObject">播放动画的对象</param>
        /// <param name="aniPath">动画路径</param>
        /// <returns>AnimationClip</returns>
        protected AnimationClip PlayAnimation(GameObject uiObject, string aniPath)
        {
            Animation animation = this.GetAnimation(uiObject, aniPath);

            // Stopping first makes a replay start from the beginning instead of continuing a clip
            // already in progress.
            if (animation.isPlaying)
            {
                animation.Stop();
            }

            animation.Play(aniPath);
            // The returned clip supplies the length Show uses for timing.
            AnimationClip animationClip = animation.GetClip(aniPath);

            return animationClip;
        }

        #endregion Protecte Method

        #region Private Method

        /// <summary>
        /// 获取Animation。
        /// </summary>
        /// <param name="uiObject">获取动画的对象</param>
        /// <param name="aniPath">动画路径</param>
        /// <returns>Animation</returns>
        private Animation GetAnimation(GameObject uiObject, string aniPath)
        {
            // Adds the Animation component on first use, and loads the clip only if it isn't
            // registered yet, so repeated calls reuse both.
            Animation animation = uiObject.GetComponent<Animation>();
            if (animation == null)
            {
                animation = uiObject.AddComponent<Animation>();
            }

            AnimationClip animationClip = animation.GetClip(aniPath);
            if (animationClip == null)
            {
                animationClip = Common.ResourcesManager.LoadAnimationClip(aniPath);
                animation.AddClip(animationClip, aniPath);
            }

            return animation;
        }

        #endregion Private Method
    }
}
