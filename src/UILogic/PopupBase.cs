/*
 * Base popup that animates in and out. Show activates the panel, plays the in-animation and
 * refreshes the UI shortly after it ends. Hide plays the out-animation, blocks clicks and
 * deactivates the panel once the clip finishes. Each activation change is reported to Lua with
 * CurPopupType cast to int. Subclasses can override CompleteHideCallback to act after the popup is
 * hidden.
 */
using UnityEngine;
using Common;

namespace UILogic
{
	public class PopupBase : UIBase
	{
		protected const string cPopupInAniName = "animations/PopupIn";
		protected const string cPopupOutAniName = "animations/PopupOut";
        [HideInInspector]
        public PopupType CurPopupType;

		protected virtual void CompleteHideCallback()
		{}

        public override void Show()
        {
            SetPanelActive(true);
            // RefreshUI is scheduled for the in-animation's length plus 0.1 seconds, so the
            // refresh runs after the animation has finished.
            AnimationClip ac = PlayAnimation(cPopupInAniName);

            // PopupBase 有播放动画,刷新界面延迟;
            Singleton<TimerManager>.Instance.CreateTimer(RefreshUI, ac.length + 0.1f, 0);
        }

        public override void Hide()
		{
			AnimationClip ac = PlayAnimation(cPopupOutAniName);
			Singleton<TimerManager>.Instance.CreateTimer(DelayHide, ac.length, 0);
			// Disabling the full-screen and background colliders makes the popup ignore clicks
			// until DelayHide re-enables them.
			SetClickEnventEnabled(false);
		}
		
		protected void DelayHide(int deltaSeconds)
		{
			SetPanelActive(false);
			SetClickEnventEnabled(true);
			CompleteHideCallback();
		}
		
		protected void SetPanelActive(bool isActive)
		{
			// Without a panel, nothing is toggled and Lua is not notified.
			if (mPanel != null)
			{
				BitUnity.SetActiveSelf(mPanel.gameObject, isActive);
                if (isActive)
                {
                    LuaScript.CallLuaMethod.Instance.OnDebugShowPopup((int)CurPopupType);
                }
                else
                {
                    LuaScript.CallLuaMethod.Instance.OnDebugHidePopup((int)CurPopupType);
                }
            }
		}

		protected void SetClickEnventEnabled(bool enabled)
		{
			BoxCollider fullScreenCollider = mFullScreenSprite.GetComponent<BoxCollider>();
			BoxCollider backgroundCollider = mBackgroundSprite.GetComponent<BoxCollider>();
			if (fullScreenCollider != null)
			{
				fullScreenCollider.enabled = enabled;
			}
			if (backgroundCollider != null)
			{
				backgroundCollider.enabled = enabled;
			}
		}
	}
}
