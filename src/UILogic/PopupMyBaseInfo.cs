/*
 * Shows the local player's name, level, military rank name and base coordinates from RoleBaseData.
 * Its buttons either enter the base through the main UI or just close the popup; both hide it and
 * then call Reset. FillData must run for the labels to be current, because nothing in this class
 * calls it.
 */
using UnityEngine;
using Common;
using Config;
using Data;

namespace UILogic
{
    public class PopupMyBaseInfo : PopupBase
    {
        public UILabel m_nameLabel;
        public UILabel m_coordLabel;
        public UIButton m_enterBaseButton;
        public UIButton m_closeButton;

        public override void CheckWidgets()
        {
        }

        public override void Init()
        { 
        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(m_enterBaseButton.gameObject).onClick = OnClickEnterBase;
            UIEventListenerEx.Get(m_closeButton.gameObject).onClick = OnClickClose;
        }

        public override void Reset()
        {
        }

        public override void RegisterEvent() { }

        public void FillData()
        {
            RoleBaseData roleBaseData = Singleton<RoleBaseData>.Instance; 
            string rankName = Singleton<ConfigManager>.Instance.RankConfig.GetInfo(roleBaseData.MilitaryRank).Name;
            m_nameLabel.text = string.Format("{0}(Lv.{1} {2})", roleBaseData.RoleName, roleBaseData.Level, rankName);
            // Stored coordinates are shown one-based, so a base at stored (0,5) appears as (1,6).
            m_coordLabel.text = string.Format("({0},{1})", roleBaseData.BaseCoordX + 1, roleBaseData.BaseCoordY + 1);
        }

        /// <summary>
        /// The main UI is asked to enter the base before this popup hides.
        /// </summary>
        private void OnClickEnterBase(GameObject go)
        {
            Singleton<UIManager>.Instance.MainUI.EnterBaseShowMain();
            Hide();
            Reset();
        }

        private void OnClickClose(GameObject go)
        {
            Hide();
            Reset();
        }
    }
}
