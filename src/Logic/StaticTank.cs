/*
 * Ties a tank model to its on-screen count label and click highlight. Create builds the model
 * before the label because the label follows a point taken from the model's bind points. A click
 * starts the highlight, and after the configured time a timer callback ends it and opens the tank
 * info UI.
 */
using UnityEngine;

namespace Logic
{
    public class StaticTank : MonoBehaviour
    {
        public TankModel m_model;
        public StaticTankCount m_count;
        public ModelTwinkle m_modelTwinkle;

        private uint m_tankID;
        private bool m_canClick = true;     //防止点击太频繁

        public uint TankID
        {
            get { return m_tankID; }
        }

        public bool CanClick
        {
            get { return m_canClick; }
        }

        private void Start()
        {

        }

        public void Create(uint tankID)
        {
            m_model.Create(tankID);

            m_count.Create(m_model.BindPoints.BindPointCount);

            m_modelTwinkle.Create();

            m_tankID = tankID;
        }

        public void Destroy()
        {
            m_count.Destroy();
        }

        public void SetCount(uint count)
        {
            m_count.SetCount(count);
            m_count.SetVisible(true);
        }

        public void OnClick()
        {
            m_modelTwinkle.SetEnabled(true);
            var info = Common.Singleton<Config.ConfigManager>.Instance.ModelTwinkleConfig.GetInfo();
            Common.Singleton<Common.TimerManager>.Instance.CreateTimer(ShowTips, (float)info.time, 0f);
            // OnClick does not check this flag itself; callers read CanClick, and it is set back
            // only when ShowTips runs.
            m_canClick = false;
        }

        private void ShowTips(int deltaSeconds)
        {
            m_modelTwinkle.SetEnabled(false);
            var tankInfoUI = Common.Singleton<UILogic.UIManager>.Instance.TankInfoUI;
            tankInfoUI.ShowTank(m_tankID, UILogic.UIType.Main);
            m_canClick = true;
        }
    }
}
