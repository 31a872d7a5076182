using System.Collections.Generic;
using UnityEngine;
using Common;
using Config;

namespace UILogic
{
    /// <summary>
    /// Help tip bubble of the main screen: after the player has waited ShowHelpTipsReqWaitSeconds
    /// in the base, it shows the next help tip of the config (in turn), and again after each wait.
    /// </summary>
    public class HelpTipsGO : MonoBehaviour
    {
        public GameObject TipsGO;
        public UILabel DescLabel;
        public UILabel GotoTipsLabel;

        private int mTipsIndex = 0;

        public void StartHelpTipsClock()
        {
            StopHelpTipsClock();

            ClientFormulaInfo info = Singleton<ConfigManager>.Instance.ClientFormulaConfig.GetInfo();
            float waitSeconds = info.ShowHelpTipsReqWaitSeconds;
            Singleton<TimerManager>.Instance.CreateTimer(ShowHelpTips, waitSeconds, waitSeconds);
        }

        public void StopHelpTipsClock()
        {
            Singleton<TimerManager>.Instance.KillTimer(ShowHelpTips);
            TipsGO.SetActive(false);
        }

        private void ShowHelpTips(int deltaSeconds)
        {
            List<HelpTipsInfo> tipsList = Singleton<ConfigManager>.Instance.HelpTipsConfig.GetInfoList();
            if (tipsList.Count <= 0)
            {
                return;
            }

            if (mTipsIndex >= tipsList.Count)
            {
                mTipsIndex = 0;
            }
            HelpTipsInfo tips = tipsList[mTipsIndex++];
            DescLabel.text = tips.Desc;
            GotoTipsLabel.text = tips.GotoTips;
            TipsGO.SetActive(true);
        }
    }
}
