/*
 * Shows a waiting overlay in two timed stages. Show turns on the panel but keeps the background
 * transparent and the spinner hidden. After WaitMaskDelayShowSeconds, ShowMask makes both visible
 * and starts a timer for WaitResponseTimeout. If that timer fires, the popup hides and a confirm
 * popup shows the connect-timeout text. Hide kills both timers through Reset, so a wait that ends
 * before the first delay never shows the mask.
 */
using UnityEngine;

namespace UILogic
{    
    public class PopupWait : PopupBase
    {
        public UISprite CircleSprite;

        public override void CheckWidgets()
        {            
        }

        public override void Init()
        {         
        }

        public override void BindingEvent()
        {
        }

        public override void Reset()
        {
            // Both timers are killed because the popup may be in either stage when it is reset.
            Common.Singleton<Common.TimerManager>.Instance.KillTimer(ShowMask);
            Common.Singleton<Common.TimerManager>.Instance.KillTimer(TimeoutTips);
            mBackgroundSprite.alpha = 1.0f;
            CircleSprite.gameObject.SetActive(true);
        }

        public override void RegisterEvent()
        {
        }
        
        public override void Show()
        {
            SetPanelActive(true);
            TimerShowGrayMask();
        }

        public override void Hide()
        {
            SetPanelActive(false);
            Reset();
        }

        private void TimerShowGrayMask()
        {
            // The panel starts fully transparent with the spinner off, and stays that way until
            // ShowMask fires.
            mBackgroundSprite.alpha = 0.0f;
            CircleSprite.gameObject.SetActive(false);

            Config.ClientFormulaInfo info = Common.Singleton<Config.ConfigManager>.Instance.ClientFormulaConfig.GetInfo();
            Common.Singleton<Common.TimerManager>.Instance.CreateTimer(ShowMask, (float)info.WaitMaskDelayShowSeconds, 0.0f);
        }

        private void ShowMask(int deltaSeconds)
        {
            // Reset kills the timer that just fired and restores full alpha and the spinner, so
            // the mask becomes visible.
            Reset();

            Config.ClientFormulaInfo info = Common.Singleton<Config.ConfigManager>.Instance.ClientFormulaConfig.GetInfo();
            Common.Singleton<Common.TimerManager>.Instance.CreateTimer(TimeoutTips, (float)info.WaitResponseTimeout, 0.0f);
        }

        private void TimeoutTips(int deltaSeconds)
        {
            // Hiding first kills both timers and resets the visuals before the timeout message is
            // shown.
            Hide();

            Config.SingleInfo info = Common.Singleton<Config.ConfigManager>.Instance.SingleConfig.GetInfo();            
            Common.Singleton<PopupManager>.Instance.ComfirmPopup.ShowTips(info.ConnectTimeoutStr);
        }
    }    
}
