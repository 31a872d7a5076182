/*
 * Drives the presentation of one scene building: a floating UI widget plus model effects, all
 * switched together by a numeric state. Create must run before the other calls, because the UI
 * setters work on the widget it spawns. SetState maps 0 to grayed out, 1 to an unlock sign with
 * alpha twinkle, 2 to an upgrade progress bar with animation and particles, and 3 to animation and
 * particles alone. A click twinkles the model and starts a timer for a configured time, and the
 * timer's callback hands off to the building's screen, with CanClick false in between.
 */
namespace Logic
{
    using UnityEngine;

    public class BaseBuilding : MonoBehaviour
    {
        /// <summary>
        /// Key under which the manager registers this building and looks up its land-parcel config;
        /// it is also cast to Data.EBuildingIndex when the timer callback opens the building's
        /// screen.
        /// </summary>
        public int m_buildingIndex;
        public BaseBuildingUI m_ui;
        public ModelShader m_grayscale;
        public ModelShader m_silhouetted;
        public ModelTwinkle m_twinkle;
        public ModelAlphaTwinkle m_alphaTwinkle;
        /// <summary>
        /// Animation and effect are optional and SetState skips them when unassigned, while the UI,
        /// shader and twinkle references are used without null checks.
        /// </summary>
        public BaseBuildingAnimation m_animation;
        public BaseBuildingEffect m_effect;

        void Start()
        {

        }

        /// <summary>
        /// False from OnClick until the timer callback ShowTips runs; the manager reads it to tell
        /// whether a click is in progress.
        /// </summary>
        public bool CanClick
        {
            get { return m_canClick; }
        }

        public void Create()
        {
            m_ui.Create();
            m_grayscale.Create();
            m_silhouetted.Create();
            m_twinkle.Create();
            m_alphaTwinkle.Create();
        }

        /// <summary>
        /// Each state sets every indicator explicitly, so no leftovers from the previous state
        /// remain; values above 3 change nothing.
        /// </summary>
        public void SetState(uint state)
        {
            if (state == 0)
            {
                m_ui.SetUnlockSignVisible(false);
                m_ui.SetUpgradeProgressbarVisible(false);
                m_grayscale.SetEnabled(true);
                m_alphaTwinkle.SetEnabled(false);
                if (m_animation != null)
                {
                    m_animation.SetEnabled(false);
                }
                if (m_effect != null)
                {
                    m_effect.SetEnabled(false);
                }
            }

            if (state == 1)
            {
                m_ui.SetUnlockSignVisible(true);
                m_ui.SetUpgradeProgressbarVisible(false);
                m_grayscale.SetEnabled(false);
                m_alphaTwinkle.SetEnabled(true);
                if (m_animation != null)
                {
                    m_animation.SetEnabled(false);
                }
                if (m_effect != null)
                {
                    m_effect.SetEnabled(false);
                }
            }

            if (state == 2)
            {
                m_ui.SetUnlockSignVisible(false);
                m_ui.SetUpgradeProgressbarVisible(true);
                m_grayscale.SetEnabled(false);
                m_alphaTwinkle.SetEnabled(false);
                if (m_animation != null)
                {
                    m_animation.SetEnabled(true);
                }
                if (m_effect != null)
                {
                    m_effect.SetEnabled(true);
                }
            }

            if (state == 3)
            {
                m_ui.SetUnlockSignVisible(false);
                m_ui.SetUpgradeProgressbarVisible(false);
                m_grayscale.SetEnabled(false);
                m_alphaTwinkle.SetEnabled(false);
                if (m_animation != null)
                {
                    m_animation.SetEnabled(true);
                }
                if (m_effect != null)
                {
                    m_effect.SetEnabled(true);
                }
            }
        }

        /// <summary>
        /// Also shows the name, so a caller that wants the name hidden must call
        /// SetNameVisible(false) after this.
        /// </summary>
        public void SetName(string name)
        {
            m_ui.SetName(name);
            m_ui.SetNameVisible(true);
        }

        public void SetNameVisible(bool b)
        {
            m_ui.SetNameVisible(b);
        }

        public void SetLevelVisible(bool b)
        {
            m_ui.SetLevelVisible(b);
        }

        /// <summary>
        /// Level 0 writes "Lv.0" but hides the label, while SetLevel(4) writes "Lv.4" and shows it.
        /// </summary>
        public void SetLevel(uint level)
        {
            m_ui.SetLevel(level);
            if (level == 0)
            {
                m_ui.SetLevelVisible(false);
            }
            else
            {
                m_ui.SetLevelVisible(true);
            }
        }

        public void SetProductionSignVisible(bool visible)
        {
            m_ui.SetProductionSignVisible(visible);
        }

        public void SetProductionSign(UIAtlas atlas, string spriteName)
        {
            m_ui.SetProductionSign(atlas, spriteName);
        }

        public void SetProductionProcess(long surplus, long sum)
        {
            m_ui.SetProductionProcess(surplus, sum);
        }

        public void SetUpgradeProcess(long surplus, long sum)
        {
            m_ui.SetUpgradeProcess(surplus, sum);
        }

        private bool m_canClick = true;
        /// <summary>
        /// Does not read m_canClick itself, so each call starts another timer. The camera centres
        /// on the building, the twinkle starts, and a timer set to the configured twinkle time
        /// calls ShowTips.
        /// </summary>
        public void OnClick()
        {
            AutoCameraController.Instance.AutoAlign(transform.position);

            m_twinkle.SetEnabled(true);
            var visitTwinkleCfgInfo = Common.Singleton<Config.ConfigManager>.Instance.ModelTwinkleConfig.GetInfo();
            Common.Singleton<Common.TimerManager>.Instance.CreateTimer(ShowTips, (float)visitTwinkleCfgInfo.time, 0);

            m_canClick = false;
        }
        /// <summary>
        /// Timer callback: stops the twinkle, calls ShowBuildingUI with this building's index, and
        /// sets the flag so CanClick is true again.
        /// </summary>
        private void ShowTips(int deldaSeconds)
        {
            m_twinkle.SetEnabled(false);
            UILogic.Global.ShowBuildingUI((Data.EBuildingIndex)m_buildingIndex);

            m_canClick = true;
        }

        public void SetAlphaEffectEnabled(bool enabled)
        {
            m_alphaTwinkle.SetEnabled(enabled);
        }

        public void SetSilhouettedEffectEnabled(bool enabled)
        {
            m_silhouetted.SetEnabled(enabled);
        }
    }
}
