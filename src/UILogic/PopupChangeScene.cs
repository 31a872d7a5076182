/*
 * Runs a scene transition behind a fading overlay. A ShowChange overload records the target scene,
 * an optional UI to open and an optional callback. With loading shown, Show fades the mask, tank
 * and loading sprites from 0 to 1 over TotalAnimationTime, and a timer then calls ChangeScene,
 * which asks SceneManager to load the scene. Without loading, ChangeScene runs at once.
 * ChangeSceneCallback finishes the switch: it opens the stored UI, runs the stored callback and
 * clears that state, then either fades out through Hide and DelayHide or plays the arrival sound
 * directly, while Update drives every fade from the fields ChangeAlpha sets.
 */
using Common;
using System;
using Scene;
using UnityEngine;
namespace UILogic
{
#region PopupChangeScene -- 切换场景界面
    public class PopupChangeScene : PopupBase
    {
        #region 成员变量
        public UISprite m_maskSprite;
        public UISprite m_tankSprite;
        public UISprite m_loadingSprite;
        private SceneType m_sceneType = SceneType.Base;       // 切换到的场景类型
        private UIType m_currUIType;                    // 切换场景成功后，显示的界面类型
        /// <summary>
        /// One duration serves the fade-in, the fade-out and both timer delays. The scene load
        /// therefore starts only once the overlay is fully opaque, and the panel is deactivated
        /// only once it is fully transparent.
        /// </summary>
        private float m_totalAnimationTime = 0.1f;             // 总动画时间(淡入淡出分别为要给动画时间)
        private float m_originAlpha;
        private float m_targetAlpha;
        private bool m_updating;
        private float m_deltaTime;
        private UserVoidDelegate m_changeSceneVoidCallback;    // 0个参数回调
        private UserUintDelegate m_changeSceneUintCallback;    // 1个参数回调
        /// <summary>
        /// uint.MaxValue marks that no parameter is set. ChangeSceneCallback skips the one-argument
        /// callback while the parameter still holds it, so a callback registered with uint.MaxValue
        /// itself never runs.
        /// </summary>
        private uint m_uintCallbackParam = uint.MaxValue;      // 回调参数
        private bool m_showLoading = true;                     // 进loading界面
        #endregion
        #region 属性
        public UIType CurrUIType
        {
            set
            {
                m_currUIType = value;
            }
        }

        public float TotalAnimationTime
        {
            get
            {
                return m_totalAnimationTime;
            }
        }
        #endregion
        #region MonoBehaviour
        // Update is called once per frame
        void Update()
        {
            if (m_updating)
            {
                m_deltaTime += Time.deltaTime;
                if (m_deltaTime < m_totalAnimationTime)
                {
                    // Progress is the elapsed fraction of the fade. With the 0.1 default and 0.05
                    // seconds elapsed, alpha is 0.5, and a 0 to 1 fade gives a mask alpha of 0.5.
                    float alpha = m_deltaTime / m_totalAnimationTime;
                    m_maskSprite.alpha = NGUIMath.Lerp(m_originAlpha, m_targetAlpha, alpha);
                }
                else
                {
                    // On the last frame the alpha snaps to the target, so the fade never stops at
                    // the fraction reached on the frame before.
                    m_maskSprite.alpha = m_targetAlpha;
                    m_updating = false;
                }
                {
                    // The tank and loading sprites copy the mask on every frame, including the
                    // final one, so all three fade together.
                    m_tankSprite.alpha = m_maskSprite.alpha;
                    m_loadingSprite.alpha = m_maskSprite.alpha;
                }
            }
        }
        #endregion
        // 检查控件绑定
        public override void CheckWidgets()
        {
        }

        public override void Show()
        {
            SetPanelActive(true);
            ChangeAlpha(0.0f, 1.0f);
            // The timer calls ChangeScene only after the fade-in duration, so the load begins
            // behind a fully opaque overlay.
            TimerManager.Instance.CreateTimer(ChangeScene, m_totalAnimationTime);
        }

        public override void Hide()
        {
            ChangeAlpha(1.0f, 0.0f);
            // DelayHide deactivates the panel only after the fade-out has had its full duration.
            TimerManager.Instance.CreateTimer(DelayHide, m_totalAnimationTime);
        }

        protected void DelayHide(int deltaSeconds)
        {
            SetPanelActive(false);

            // 进入场景后播放音效和说话
            SceneType sceneType = SceneManager.Instance.CurrSceneType;
            // Base plays the completion sound, World the scene change voice and any fight scene a
            // random fighting voice; other scene types play nothing. ChangeSceneCallback makes the
            // same choice for switches done without the overlay.
            if (sceneType == SceneType.Base)
            {
                SoundManager.Instance.PlayComplete();
            }
            else if (sceneType == SceneType.World)
            {
                SoundManager.Instance.PlayChangeSceneVoice();
            }
            else if (SceneManager.Instance.IsFightScene())
            {
                SoundManager.Instance.PlayFightingRandomVoice();
            }
        }

        #region 各类型切换场景调用的接口
        // changeSceneSafe：主界面切换同类型的场景时，不需要显示loading界面，直接跳转到场景界面，提高速度
        public void ShowChange(SceneType changeSceneType, bool showLoading = true)
        {
            // With showLoading false the fade is skipped and the load starts immediately, and
            // ChangeSceneCallback then skips the fade-out as well. This overload leaves the UI
            // type as it was, so a value set earlier through CurrUIType is still used.
            m_sceneType = changeSceneType;
            m_showLoading = showLoading;
            if (showLoading)
            {
                Show();
            }
            else
            {
                // ChangeScene ignores its argument, which exists to match the timer callback; 0 is
                // passed for a direct call.
                ChangeScene(0);
            }
        }

        public void ShowChange(SceneType changeSceneType, UIType showUIType, bool showLoading = true)
        {
            m_sceneType = changeSceneType;
            m_currUIType = showUIType;
            m_showLoading = showLoading;
            if (showLoading)
            {
                Show();
            }
            else
            {
                ChangeScene(0);
            }
        }

        // 0个参数回调
        public void ShowChange(SceneType changeSceneType, UserVoidDelegate callback, bool showLoading = true)
        {
            m_sceneType = changeSceneType;
            m_changeSceneVoidCallback = callback;
            m_showLoading = showLoading;
            if (showLoading)
            {
                Show();
            }
            else
            {
                ChangeScene(0);
            }
        }

        // 1个参数回调
        public void ShowChange(SceneType changeSceneType, UserUintDelegate callback, uint callbackParam, bool showLoading = true)
        {
            m_sceneType = changeSceneType;
            m_changeSceneUintCallback = callback;
            m_uintCallbackParam = callbackParam;
            m_showLoading = showLoading;
            if (showLoading)
            {
                Show();
            }
            else
            {
                ChangeScene(0);
            }
        }
        #endregion

        // 开始切换状态
        private void ChangeScene(int deltaSeconds)
        {
            // DEBUG GROUP BEGIN
            LuaScript.CallLuaMethod.Instance.OnDebugBeginChangeScene(Convert.ToInt32(SceneManager.Instance.CurrSceneType));
            // DEBUG GROUP END
            SceneManager.Instance.LoadScene(m_sceneType);
        }

        // 切换场景成功的回调
        public void ChangeSceneCallback()
        {
            // All pending work recorded by ShowChange is used up here. The UI opens first, then
            // the callbacks run, then everything is reset so the next switch does not reopen the
            // same UI or rerun a callback.
            if (m_currUIType != UIType.Unknown)
            {
                UIManager.Instance.ShowUI(m_currUIType);
            }
            // 延迟的UI显示回调处理
            if (m_changeSceneVoidCallback != null)
            {
                m_changeSceneVoidCallback();
            }
            if (m_changeSceneUintCallback != null && m_uintCallbackParam != uint.MaxValue)
            {
                m_changeSceneUintCallback(m_uintCallbackParam);
            }
            // 恢复默认
            m_currUIType = UIType.Unknown;
            m_changeSceneVoidCallback = null;
            m_changeSceneUintCallback = null;
            m_uintCallbackParam = uint.MaxValue;

            // m_showLoading still holds the value from the ShowChange that started this switch, so
            // the fade-out runs only when a fade-in ran.
            if (m_showLoading)
            {
                Hide();
            }
            else
            {
                // 播放音效和说话
                SceneType sceneType = SceneManager.Instance.CurrSceneType;
                if (sceneType == SceneType.Base)
                {
                    SoundManager.Instance.PlayComplete();
                }
                else if (sceneType == SceneType.World)
                {
                    SoundManager.Instance.PlayChangeSceneVoice();
                }
                else if (SceneManager.Instance.IsFightScene())
                {
                    SoundManager.Instance.PlayFightingRandomVoice();
                }
            }

            // Reports the scene type after the switch, pairing with the begin notification in
            // ChangeScene that reports the type before it.
            LuaScript.CallLuaMethod.Instance.OnDebugFinishChangeScene(Convert.ToInt32(SceneManager.Instance.CurrSceneType));
        }

        /// <summary>
        /// All three sprites jump to the start alpha and the elapsed time is reset. A fade started
        /// while another is running therefore restarts from originAlpha instead of continuing from
        /// the current value.
        /// </summary>
        private void ChangeAlpha(float originAlpha, float targetAlpha)
        {
            // 开始设置alpha值
            m_maskSprite.alpha = originAlpha;
            {
                m_tankSprite.alpha = m_maskSprite.alpha;
                m_loadingSprite.alpha = m_maskSprite.alpha;
            }
            // 设置目标alpha值
            m_originAlpha = originAlpha;
            m_targetAlpha = targetAlpha;
            // 更新标志位重置
            m_updating = true;
            m_deltaTime = 0.0f;
        }
    }
#endregion
}
