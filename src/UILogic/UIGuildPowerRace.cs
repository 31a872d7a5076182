/*
 * Controls the guild power race panel, which has an introduce tab and a ranking tab, each with its
 * own content sprite. The close button, the ranking toggle and the award button are bound in
 * BindingEvent. Closing switches to the activity notice UI, and hiding always returns the panel to
 * the introduce tab first.
 */
using System.Collections.Generic;
using UnityEngine;
using Config;
using Common;
using Network;
using Data;
using Games.GlobeDefine;
using GCGame;

namespace UILogic
{
    public class UIGuildPowerRace : UIBase
    {
        public enum EPowerRaceTab
        {
            /// <summary>
            /// Values start at 1, and SelectTab does nothing for any value outside these two.
            /// </summary>
            Introduce = 1,
            Ranking = 2,
        }

        public UIButton CloseButton;
        public UIToggleEx IntroduceToggle;
        public UIToggleEx RankingToggle;
        public UISprite IntroduceContentSprite;
        public UISprite RankingContentSprite;
        public UILabel IntroduceLabel;
        public UIButtonEx AwardButton;
        public UIScrollView RankingScrollView;
        public UIGrid RankingGrid;

        private List<UIGuildPowerRaceItem> mPowerRaceItemList = new List<UIGuildPowerRaceItem>();

        #region override function=================================================
        public override void CheckWidgets()
        {
            
        }

        public override void Init()
        {
        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(CloseButton.gameObject).onClick = OnClickClose;
            UIEventListenerEx.Get(RankingToggle.gameObject).onClick = OnClickRankingTab;
            UIEventListenerEx.Get(AwardButton.gameObject).onClick = OnClickAward;
        }

        public override void Reset()
        {
        }

        public override void RegisterEvent()
        {
            
        }

        public override void Hide()
        {
            // Selecting the introduce tab before hiding means the next show starts on it.
            SelectTab(EPowerRaceTab.Introduce);

            base.Hide();
        }
        #endregion===================================================================

        private void OnClickClose(GameObject go)
        {
            UIManager.Instance.ShowUI(UIType.ActivityNotice);
        }

        private void OnClickRankingTab(GameObject go)
        {
            // Scrolls the ranking list back to the top every time its tab is clicked.
            RankingScrollView.verticalScrollBar.value = 0;
        }

        private void OnClickAward(GameObject go)
        {
            
        }

        /// <summary>
        /// Keeps each toggle in step with its content sprite; callers pass exactly one true.
        /// </summary>
        private void SetTabSelectedState(bool introduce, bool ranking)
        {
            IntroduceToggle.value = introduce;
            IntroduceContentSprite.gameObject.SetActive(introduce);
            RankingToggle.value = ranking;
            RankingContentSprite.gameObject.SetActive(ranking);
        }

        private void SelectTab(EPowerRaceTab tab)
        {
            switch (tab)
            {
                case EPowerRaceTab.Introduce:
                    SetTabSelectedState(true, false);
                    break;
                case EPowerRaceTab.Ranking:
                    SetTabSelectedState(false, true);
                    break;
            }
        }

        private void AddItem()
        {
            UIItemPrefabInfo prefabInfo = ConfigManager.Instance.UIItemPrefabConfig.GetInfo();
            GameObject go = NGUITools.AddChild(RankingGrid.gameObject, ResourcesManager.LoadPrefab(prefabInfo.GuildPowerRaceItem));

            UIGuildPowerRaceItem powerRaceItem = go.GetComponent<UIGuildPowerRaceItem>();
            powerRaceItem.CheckWidgets();
            powerRaceItem.Init();
            powerRaceItem.BindingEvent();
            powerRaceItem.Reset();
            powerRaceItem.FillData();

            mPowerRaceItemList.Add(powerRaceItem);
        }

        public void FillData()
        {
            
        }
    }
}
