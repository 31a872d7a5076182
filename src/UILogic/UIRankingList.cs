/*
 * Screen with three ranking tabs (power, checkpoint, level) that share one pattern. Init gives
 * each tab a request delegate, each tab button makes exactly one tab visible, and a tab's first
 * appearance triggers its first request. Each delegate can send an own-rank request, then always
 * sends a list-page request. Hiding the screen resets all tabs so the next opening fetches fresh
 * data; ShowRanking opens the screen on the power tab.
 */
using UnityEngine;
using Common;
using Network;

namespace UILogic
{
    public class UIRankingList : UIBase
    {
        public UIButton mCloseButton = null;

        public UIButton mPowerTabButton = null;
        public UIButton mCheckPointTabButton = null;
        public UIButton mLevelTabButton = null;

        public UIGrid mPowerGrid = null;

        public UIRankingTab PowerTab = null;
        public UIRankingTab CheckPointTab = null;
        public UIRankingTab LevelTab = null;

        public UIScrollView PowerView = null;
        public UIScrollView CheckPointView = null;
        public UIScrollView LevelView = null;

        /// <summary>
        /// Must run before any tab is shown, because a tab without a handler never requests data.
        /// </summary>
        public override void Init()
        {
            PowerTab.SetRequstDataHandler(new RequestDataHandler(SendPowerRankRequestMsg));
            CheckPointTab.SetRequstDataHandler(new RequestDataHandler(SendPointRankRequestMsg));
            LevelTab.SetRequstDataHandler(new RequestDataHandler(SendLevelRankRequestMsg));
        }
        public override void BindingEvent()
        {
            UIEventListenerEx.Get(mCloseButton.gameObject).onClick = OnClickClose;
            UIEventListenerEx.Get(mCheckPointTabButton.gameObject).onClick = OnShowCheckPointTab;
            UIEventListenerEx.Get(mLevelTabButton.gameObject).onClick = OnShowLevelTab;
            UIEventListenerEx.Get(mPowerTabButton.gameObject).onClick = OnShowPowerTab;
        }

        public override void Reset()
        {
            PowerTab.Reset();
            CheckPointTab.Reset();
            LevelTab.Reset();
        }

        private void OnClickClose(GameObject go)
        {
            Singleton<UIManager>.Instance.ShowUI(UIType.Main);
        }
          
        /// <summary>
        /// Only the chosen tab stays visible. ResetPosition scrolls its list back to the start
        /// every time the tab is picked.
        /// </summary>
        private void OnShowCheckPointTab(GameObject obj)
        {
            PowerTab.SetTabVisible(false);
            CheckPointTab.SetTabVisible(true);
            LevelTab.SetTabVisible(false);

            CheckPointView.ResetPosition();
        }
        private void OnShowLevelTab(GameObject obj)
        {
            PowerTab.SetTabVisible(false);
            CheckPointTab.SetTabVisible(false);
            LevelTab.SetTabVisible(true);

            LevelView.ResetPosition();
        }
        private void OnShowPowerTab(GameObject obj)
        {
            PowerTab.SetTabVisible(true);
            CheckPointTab.SetTabVisible(false);
            LevelTab.SetTabVisible(false);

            PowerView.ResetPosition();
        }

        /// <summary>
        /// The tab passes true for its first load of page 0, while tips rows pass false, so the own
        /// rank is asked once per load. The own-rank message is sent before the page message.
        /// </summary>
        private void SendPowerRankRequestMsg(uint pageNum, bool isReuqestSelf = true)
        {
            if (isReuqestSelf)
            {
                Singleton<NetworkClient>.Instance.SendMsgGetSelfFightRank();
            }
            Singleton<NetworkClient>.Instance.SendMsgGetFightList(pageNum);
        }
        private void SendPointRankRequestMsg(uint pageNum, bool isReuqestSelf = true)
        {
            if (isReuqestSelf)
            {
                Singleton<NetworkClient>.Instance.SendMsgGetSelfCheckpointRank();
            }
            Singleton<NetworkClient>.Instance.SendMsgGetCheckpointList(pageNum);
        }
        private void SendLevelRankRequestMsg(uint pageNum, bool isReuqestSelf = true)
        {
            if (isReuqestSelf)
            {
                Singleton<NetworkClient>.Instance.SendMsgGetSelfLevelRank();
            }
            Singleton<NetworkClient>.Instance.SendMsgGetLevelList(pageNum);
        }

        /// <summary>
        /// After the base hide, Reset clears every tab's rows and loaded flag.
        /// </summary>
        public override void Hide()
        {
            base.Hide();
            Reset();
        }

        /// <summary>
        /// this.gameObject only fills the click-handler parameter; the handler does not read it.
        /// </summary>
        public void ShowRanking()
        {
            Singleton<UIManager>.Instance.ShowUI(UIType.RankingList);
            OnShowPowerTab(this.gameObject);
        }
    }
}
