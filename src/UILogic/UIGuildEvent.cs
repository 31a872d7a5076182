/*
 * Builds the guild event list from server replies. AskEventSuccess hides the wait popup. On the
 * first reply after the window was hidden, it resets the counter, destroys the old rows if new
 * events came and shows the window; later replies drop the trailing tips row before appending.
 * Each event becomes a row whose text is a configured template filled with the date and its
 * parameters, and a tips row is appended when a reply holds at least EventSendCount events. Hide
 * sets the first-reply flag back to true.
 */
namespace UILogic
{
    using Common;
    using Config;
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    public class UIGuildEvent : UIBase
    {
        public UIButton mCloseButton;
        public UIGrid mGrid;
        public UIScrollView mScrollView;
        /// <summary>
        /// Rows are created per event and destroyed, not pooled; event rows carry EventNum 0 and
        /// tips rows a positive number.
        /// </summary>
        private List<UIGuildEventItem> mEventItemList = new List<UIGuildEventItem>();
        /// <summary>
        /// Incremented for each tips row and reset on the first reply.
        /// </summary>
        private uint mEventNum;
        private bool mFirstAskEvent = true;

        private void AddEventItem(string eventStr, bool isTips = false, uint eventNum = 0)
        {
            UIItemPrefabInfo info = Singleton<ConfigManager>.Instance.UIItemPrefabConfig.GetInfo();
            GameObject gameObject = NGUITools.AddChild(this.mGrid.gameObject, ResourcesManager.LoadPrefab(info.GuildEventItem));
            UIGuildEventItem component = gameObject.GetComponent<UIGuildEventItem>();
            component.CheckWidgets();
            component.Init();
            component.BindingEvent();
            component.Reset();
            component.FillData(eventStr, isTips, eventNum);
            this.mEventItemList.Add(component);
            this.mGrid.repositionNow = true;
        }

        private void AddTipsItem()
        {
            // Pre-incrementing makes the first tips row number 1, which lets RemoveTipsItem tell
            // it apart from event rows that carry 0.
            this.AddEventItem(string.Empty, true, ++this.mEventNum);
        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(this.mCloseButton.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickClose);
        }

        private void ClearAllEventItem()
        {
            foreach (UIGuildEventItem item in this.mEventItemList)
            {
                UnityEngine.Object.Destroy(item.gameObject);
            }
            this.mEventItemList.Clear();
        }

        public override void CheckWidgets()
        {
        }

        private void FillEventData(List<GuildEventData> eventList)
        {
            foreach (GuildEventData data in eventList)
            {
                string eventStr = this.GetEventStr(data);
                this.AddEventItem(eventStr, false, 0);
            }
            uint eventSendCount = Singleton<ConfigManager>.Instance.LegionFormulaConfig.GetInfo().EventSendCount;
            // With an EventSendCount of 20, a reply of 20 events gets a tips row and a reply of 19
            // does not.
            if (eventList.Count >= eventSendCount)
            {
                this.AddTipsItem();
            }
        }

        private string GetEventStr(GuildEventData data)
        {
            string eventStr = Singleton<ConfigManager>.Instance.LegionEventConfig.GetInfo(data.Index).EventStr;
            string str2 = string.Empty;
            List<string> paramList = data.ParamList;
            // Template argument 0 is always the date, followed by the parameters in order; a count
            // outside 1 to 4 logs an error and returns an empty string.
            switch (paramList.Count)
            {
                case 1:
                    str2 = string.Format(eventStr, data.Date, paramList[0]);
                    break;

                case 2:
                    str2 = string.Format(eventStr, data.Date, paramList[0], paramList[1]);
                    break;

                case 3:
                    // Index 8 passes the third parameter twice, so its template can use it at both
                    // positions 3 and 4.
                    if (data.Index != 8)
                    {
                        str2 = string.Format(eventStr, data.Date, paramList[0], paramList[1], paramList[2]);
                    }
                    else
                    {
                        str2 = string.Format(eventStr, data.Date, paramList[0], paramList[1], paramList[2], paramList[2]);
                    }
                    break;

                case 4:
                    str2 = string.Format(eventStr, data.Date, paramList[0], paramList[1], paramList[2], paramList[3]);
                    break;

                default:
                    Output.Error(string.Format("UIGuildEvent.GetEventStr(), li.Count={0} is error", paramList.Count));
                    break;
            }
            return str2;
        }

        public void AskEventSuccess(List<GuildEventData> eventList)
        {
            Singleton<PopupManager>.Instance.HidePopup(PopupType.Wait);
            if (this.mFirstAskEvent)
            {
                this.mFirstAskEvent = false;
                this.mEventNum = 0;
                // Old rows are kept when the first reply is empty, so the window shows the
                // previous list.
                if (eventList.Count > 0)
                {
                    this.ClearAllEventItem();
                }
                Singleton<UIManager>.Instance.ShowUI(UIType.GuildEvent);
            }
            else
            {
                // Later replies append, so the tips row left at the end by the previous reply is
                // removed first.
                this.RemoveTipsItem();
            }
            if (eventList.Count > 0)
            {
                this.FillEventData(eventList);
            }
        }

        public override void Hide()
        {
            base.Hide();
            this.mFirstAskEvent = true;
        }

        public override void Init()
        {
        }

        private void OnClickClose(GameObject go)
        {
            Singleton<UIManager>.Instance.ShowUI(UIType.Guild);
        }

        private void RemoveTipsItem()
        {
            int count = this.mEventItemList.Count;
            if (count > 0)
            {
                UIGuildEventItem item = this.mEventItemList[count - 1];
                // Only a last row with EventNum above 0 is removed, so an event row is never
                // destroyed here.
                if (item.EventNum > 0)
                {
                    UnityEngine.Object.Destroy(item.gameObject);
                    this.mEventItemList.Remove(item);
                }
            }
        }

        public override void RegisterEvent()
        {
        }

        public override void Reset()
        {
        }

        public override void Show()
        {
            base.Show();
            // Every show starts scrolled to the top.
            this.mScrollView.verticalScrollBar.value = 0f;
        }

        public bool FirstAskEvent
        {
            get
            {
                return this.mFirstAskEvent;
            }
            set
            {
                this.mFirstAskEvent = value;
            }
        }
    }
}
