/*
 * Renders one entry of a guild event list, either as an event text line or as a tips row that asks
 * for more events. FillData picks the mode and toggles which of the two sprites is visible.
 * Clicking the tips sprite shows a wait popup and sends a get-legion-event request carrying the
 * stored event number.
 */
using UnityEngine;
using Config;
using Common;
using Network;
using Data;
using Games.GlobeDefine;
using GCGame;

namespace UILogic
{
    public class UIGuildEventItem : UIItemBase
    {
        public UISprite mItemSprite;
        public UISprite mTipsItemSprite;
        public UILabel mEventLabel;

        private uint mEventNum;

        public uint EventNum
        {
            get { return mEventNum; }
        }

        // override function=================================================
        public override void CheckWidgets()
        {
        }

        public override void Init()
        {
        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(mTipsItemSprite.gameObject).onClick = OnClickTipsItem;
        }

        public override void Reset()
        {
        }
        // ==================================================================

        private void OnClickTipsItem(GameObject go)
        {
            PopupManager.Instance.ShowPopup(PopupType.Wait);
            NetworkClient.Instance.SendMsgGetLegionEvent(mEventNum);
        }

        public void FillData(string eventStr, bool isTips = false, uint eventNum = 0)
        {
            // Tips mode stores only the event number and leaves the label as it was. Event mode
            // sets only the label, so mEventNum keeps any earlier value.
            if (isTips)
                mEventNum = eventNum;
            else
                mEventLabel.text = eventStr;

            mItemSprite.gameObject.SetActive(!isTips);
            mTipsItemSprite.gameObject.SetActive(isTips);
        }
    }
}
