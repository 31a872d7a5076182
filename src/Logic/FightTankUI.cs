/*
 * Manages a fighting tank's overhead count label and HP bar. Create puts a UIFightTank prefab
 * under the shared follow-UI root, ties it to the count and restraint bind points, and picks a
 * name colour string by camp. Count and HP updates are stored at once but drawn after a delay
 * through Invoke. SetTankTotalHp must come before HP updates, since it sets the total that HP is
 * measured against.
 */
using Config;
using Data;
using PigeonCoopToolkit;
using PigeonCoopToolkit.Effects.Trails;
using UILogic;
using UnityEngine;

namespace Logic
{
    public class FightTankUI : MonoBehaviour
    {
        private UIFightTank m_fightTankUI = null;

        private uint m_tankCount = 0;

        private float m_totalHp = 0.0f;
        private float m_currentHp = 0.0f;

        private string m_nameColor;


        /// <summary>
        /// The UI object lives under the shared root, so it is destroyed here rather than together
        /// with the tank.
        /// </summary>
        protected virtual void OnDisable()
        {
            if (m_fightTankUI != null)
            {
                GameObject.DestroyImmediate(m_fightTankUI.gameObject);
            }
        }

        public void Create(CampType campType, Transform countBindPoint, Transform restraintBindPoint)
        {
            PrefabInfo prefabInfo = ConfigManager.Instance.PrefabConfig.GetInfo();
            GameObject fightTankUILoader = Common.ResourcesManager.LoadPrefab(prefabInfo.fightTankUIPrefab);
            GameObject uiRootObject = FollowTargetUIRoot.RootObject;
            GameObject tankUIObject = NGUITools.AddChild(uiRootObject, fightTankUILoader);
            m_fightTankUI = tankUIObject.GetComponent<UIFightTank>();

            m_fightTankUI.FollowTarget(countBindPoint, restraintBindPoint);
            m_fightTankUI.ResetUI();

            if (campType == CampType.Attack)
            {
                m_nameColor = Common.Singleton<ConfigManager>.Instance.ColorConfig.GetInfo().AttackerName;
            }
            else
            {
                m_nameColor = Common.Singleton<ConfigManager>.Instance.ColorConfig.GetInfo().DefenserName;
            }
        }

        public void SetVisible(bool visible)
        {
            Common.BitUnity.SetActiveSelf(m_fightTankUI.m_tankCountObject, visible);
            Common.BitUnity.SetActiveSelf(m_fightTankUI.m_tankHpObject, visible);

        }

        //延时隐藏坦克UI
        public void DelayHideTankUI(float delayTime)
        {
            InvokeRepeating("HideTankUI", delayTime, 0);
        }

        //延时设置坦克数量
        public void DelaySetTankCount(uint tankCount, float delayTime)
        {
            // The count is stored now and shown later. If this is called again before the delay
            // ends, the first SetTankCount call cancels every pending call of that name and shows
            // the latest count once.
            m_tankCount = tankCount;
            InvokeRepeating("SetTankCount", delayTime, 0);
        }
        private void SetTankCount()
        {
            CancelInvoke("SetTankCount");

            // A count of zero leaves the label as it was. The text is the colour string followed
            // by the number.
            if (m_tankCount > 0)
            {
                m_fightTankUI.m_tankCountLabel.text = m_nameColor + m_tankCount;
            }
        }

        //设置坦克总血量
        public void SetTankTotalHp(float totalHp)
        {
            m_totalHp = totalHp;
            // Current HP is set to the total, so the bar starts full. Calling SetTankHpProgress
            // directly also cancels any pending delayed HP update.
            m_currentHp = totalHp;
            SetTankHpProgress();
        }

        //延时设置坦克血量
        public void DelaySetTankHp(float currentHp, float delayTime)
        {
            m_currentHp = currentHp;
            InvokeRepeating("SetTankHpProgress", delayTime, 0);
        }
        private void SetTankHpProgress()
        {
            CancelInvoke("SetTankHpProgress");

            // The value goes to the slider and picks the colour: above 0.75 is green, above 0.3 up
            // to 0.75 is yellow, and 0.3 or less is red, so 0.5 shows yellow.
            float value = Global.ValueToPercent(m_currentHp, m_totalHp);
            m_fightTankUI.m_tankHpSlider.value = value;
            if (value > 0.75f)
            {
                m_fightTankUI.m_tankHpGroundSprite.color = new Color(0.0f, 1.0f, 0.0f);
            }
            else if (value > 0.3f)
            {
                m_fightTankUI.m_tankHpGroundSprite.color = new Color(1.0f, 1.0f, 0.0f);
            }
            else
            {
                m_fightTankUI.m_tankHpGroundSprite.color = new Color(1.0f, 0.0f, 0.0f);
            }
        }

        //隐藏坦克UI
        private void HideTankUI()
        {
            CancelInvoke("HideTankUI");
            // Hides only the count and HP children; the UI object itself stays until OnDisable.
            SetVisible(false);
        }
    }
}
