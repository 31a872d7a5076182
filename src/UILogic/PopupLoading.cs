/*
 * Loading popup that shows a random tip and a progress bar that only moves forward. ShowLoading
 * shows the panel and then resets the bar and the stored progress. SetLoadProgress and
 * SetLoadSceneProcess share m_process and ignore values that are not above it.
 */
using System.Collections.Generic;
using UnityEngine;
using Config;
using Logic;

namespace UILogic
{
	public class PopupLoading : PopupBase 
	{
        public UILabel LoadingTipsLabel;
		public Common.ProgressBar ProgressBarScript;
		/// <summary>
		/// The highest progress value sent to the bar since the last Reset.
		/// </summary>
		private uint m_process;

		public override void Init () 
		{
		}
		
		public override void Reset()
		{
			ProgressBarScript.Reset ();
			m_process = 0;
		}
		
		public override void Show()
		{
			SetPanelActive(true);
			ShowLoadingTips();
		}

        private void ShowLoadingTips()
        {
            List<LoadingTipInfo> tips = ConfigManager.Instance.LoadingTipsConfig.GetInfoList();
            int maxIndex = 0;
            int index = 0;
            if (tips.Count > 0)
            {
                maxIndex = tips.Count - 1;
                // The int overload of Random.Range excludes its maximum, so with 5 tips the index
                // is 0 to 4.
                index = Random.Range(0, maxIndex + 1);
            }
            else
            {
                // With no tips configured, the label is left as it was.
                return;
            }
            LoadingTipInfo tip = tips[index];
            if (null != tip)
            {
                LoadingTipsLabel.gameObject.SetActive(true);
                LoadingTipsLabel.text = tip.loadingTips;
            }
        }
		
		public override void Hide()
		{
			SetPanelActive(false);
		}

		public void ShowLoading()
		{
            Show ();
            // Reset runs after Show, so m_process is 0 and the first positive progress value is
            // accepted.
            Reset();
		}

		public void SetLoadProgress(uint process)
		{ 
			// Equal or lower values are ignored, so the bar never moves back and repeated values
			// start no extra coroutine.
			if (process > m_process) 
			{
                StartCoroutine(ProgressBarScript.SetProgress(process));
				m_process = process;
			}
		}

        public void SetLoadSceneProcess(uint process)
        {
            // This uses the same forward-only check and the same m_process as SetLoadProgress.
            if (process > m_process)
            {
                StartCoroutine(ProgressBarScript.SetProgress(process));
                m_process = process;
            }
        }
	}
}
