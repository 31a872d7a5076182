/*
 * Drives the progress screen shown while resources are updated. The first instance to wake becomes
 * the static Instance, and other code reaches the screen through it. Init must run before the
 * other calls: it fits the root and background sprites to the screen through Adjust, then clears
 * and hides every progress widget. After that, each Set or Show call turns on only the widgets it
 * fills. The Show methods take the operation text from the update UI config and decide whether the
 * download count stays visible.
 */
using UnityEngine;

namespace UILogic
{
    public class UIUpdate : MonoBehaviour
    {
        public UIPanel m_panel;
        public UIRoot m_root;
        public UISprite m_backgroundSprite;
        public UISprite m_fullScreenSprite;
        public UILabel m_downloadNumLabel;
        public UILabel m_percentLabel;
        public UISlider m_slider;
        public UILabel m_operateLabel;

        private static UIUpdate m_instance;
        public static UIUpdate Instance { get { return m_instance; } }

        void Awake()
        {
            // Only the first instance is kept; a later instance leaves Instance pointing at the
            // earlier one.
            if( m_instance == null) {
                m_instance = this;
            }
        }

        public void Init()
        {
            CheckWidgets ();
            AdaptiveUI ();
            Reset ();
        }

        private void CheckWidgets()
        {

        }

        private void Reset()
        {
            // Empties the texts, zeroes the slider and hides all four progress widgets, so nothing
            // shows until a Set or Show call turns it on.
            m_downloadNumLabel.text = string.Empty;
            m_percentLabel.text = string.Empty;
            m_slider.value = 0.0f;
            m_operateLabel.text = string.Empty;

            Common.BitUnity.SetActiveSelf(m_downloadNumLabel.gameObject, false);
            Common.BitUnity.SetActiveSelf(m_percentLabel.gameObject, false);
            Common.BitUnity.SetActiveSelf(m_slider.gameObject, false);
            Common.BitUnity.SetActiveSelf(m_operateLabel.gameObject, false);
        }

        private void AdaptiveUI()
        {
            ///自适应调整屏幕长宽比
            Adjust.Instance.AdaptiveUI (m_root);

            ///计算最终的边界插值，给背景图应用
            Adjust.Instance.AdaptiveBackground (m_backgroundSprite);

            ///计算UIFullScreenSprite的背景图的最终插值，让其看起来是全屏
            Adjust.Instance.AdaptiveFullScreenSprite (m_fullScreenSprite);
        }

        public void SetProcess(uint percent)
        {
            // The value is clamped to 100 and then shown two ways. For example, 250 becomes 100,
            // giving the label "100%" and the slider 1.0; 37 gives "37%" and 0.37.
            if(percent > 100)
            {
                percent = 100;
            }
            m_percentLabel.text = string.Format ("{0}%", percent);

            float floatPercent = (float)percent / 100.0f;
            m_slider.value = floatPercent;

            Common.BitUnity.SetActiveSelf (m_percentLabel.gameObject, true);
            Common.BitUnity.SetActiveSelf (m_slider.gameObject, true);
        }

        public void SetDownloadNum(uint currentNum , uint maxNum)
        {
            Config.UpdateUIInfo info = Common.Singleton<Config.ConfigManager>.Instance.UpdateUIConfig.GetInfo ();
            // DownloadText from config is a prefix; with currentNum 3 and maxNum 10 the label
            // reads that prefix followed by "3/10".
            m_downloadNumLabel.text = string.Format ("{0}{1}/{2}", info.DownloadText, currentNum , maxNum);
            Common.BitUnity.SetActiveSelf (m_downloadNumLabel.gameObject, true);
        }

        public void ShowExtractUI()
        {
            Config.UpdateUIInfo info = Common.Singleton<Config.ConfigManager>.Instance.UpdateUIConfig.GetInfo ();
            m_operateLabel.text = info.ExtractText;

            // The extract and load phases hide the download count, while ShowUpdateUI keeps it
            // visible next to the operation text.
            Common.BitUnity.SetActiveSelf (m_downloadNumLabel.gameObject, false);
            Common.BitUnity.SetActiveSelf (m_operateLabel.gameObject, true);
        }

        public void ShowLoadABUI()
        {
            Config.UpdateUIInfo info = Common.Singleton<Config.ConfigManager>.Instance.UpdateUIConfig.GetInfo ();
            m_operateLabel.text = info.LoadText;

            Common.BitUnity.SetActiveSelf (m_downloadNumLabel.gameObject, false);
            Common.BitUnity.SetActiveSelf (m_operateLabel.gameObject, true);
        }

        public void ShowUpdateUI()
        {
            Config.UpdateUIInfo info = Common.Singleton<Config.ConfigManager>.Instance.UpdateUIConfig.GetInfo ();
            m_operateLabel.text = info.UpdateText;

            Common.BitUnity.SetActiveSelf (m_downloadNumLabel.gameObject, true);
            Common.BitUnity.SetActiveSelf (m_operateLabel.gameObject, true);
        }
    }
}
