/*
 * Scrolls queued text messages one at a time from a start marker toward an end marker. StartMoving
 * appends each text to mTextCacheList and begins scrolling only when no other message is pending.
 * Update moves the label each frame until it passes mDestPos; MovingNext then drops the head entry
 * and schedules DelayMoving after mInterval. HideMoving stops everything by clearing the queue and
 * killing that timer.
 */
using System.Collections.Generic;
using UnityEngine;
using Common;
using Config;

namespace UILogic
{
    public class PopupMovingMsg : PopupBase
    {
        public UILabel MsgLabel;
        public UISprite SrcPosSprite;
        public UISprite DestPosSprite;
        public UIButton CloseButton;

        /// <summary>
        /// mMoving gates Update. mDestPos is the x the label must pass before the message counts as
        /// finished. mInterval and mFramePixel are overwritten from config in Init. The head of
        /// mTextCacheList is always the message currently shown.
        /// </summary>
        private bool mMoving = false;
        private float mDestPos = 0.0f;
        private float mInterval = 1.0f;
        private float mFramePixel = 4.5f;
        private List<string> mTextCacheList = new List<string>();

        public override void CheckWidgets()
        { }

        public override void Init()
        {
            ClientFormulaInfo serverInfo = Singleton<ConfigManager>.Instance.ClientFormulaConfig.GetInfo();
            mInterval = (float)serverInfo.MovingMsgInterval;
            mFramePixel = (float)serverInfo.MovingMsgFramePixel;
        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(CloseButton.gameObject).onClick = OnClickClose;
        }

        public override void Reset()
        { }

        public override void RegisterEvent()
        { }

        public override void Show()
        {
            SetPanelActive(true);
        }

        public override void Hide()
        {
            SetPanelActive(false);
        }

        private void OnClickClose(GameObject go)
        {
            HideMoving();
        }

        void Update()
        {
            if (false == mMoving)
            {
                return;
            }

            // The label is switched back to ShrinkContent while moving, after SetMsg used
            // ResizeFreely to size it to the new text.
            MsgLabel.overflowMethod = UILabel.Overflow.ShrinkContent;
            // The step scales with elapsed time against the target frame rate. For example, at a
            // target of 30 with deltaTime 1/30, the label moves 1 × 4.5 = 4.5 pixels left.
            float deltaDistance = Time.deltaTime * Application.targetFrameRate * mFramePixel;
            MsgLabel.transform.localPosition = new Vector3(MsgLabel.transform.localPosition.x - deltaDistance, 0, 0);

            // With the end marker at x -300 and a 200-wide label, mDestPos is -500. The message
            // finishes once the label's |x| exceeds 500, so it has fully passed the marker.
            if (Mathf.Abs(MsgLabel.transform.localPosition.x) > Mathf.Abs(mDestPos))
            {
                MovingNext();
            }
        }

        /// <summary>
        /// Returns true when another message was already queued, meaning the new text must wait its
        /// turn; the list now holds it either way.
        /// </summary>
        private bool Cache(string text)
        {
            mTextCacheList.Add(text);
            if (mTextCacheList.Count > 1)
                return true;

            return false;
        }

        /// <summary>
        /// mDestPos subtracts the label width, so SetMsg has to run first for the new text to set
        /// that width.
        /// </summary>
        private void SetMovingInfo()
        {
            mMoving = true;
            MsgLabel.transform.localPosition = SrcPosSprite.transform.localPosition;
            mDestPos = DestPosSprite.transform.localPosition.x - MsgLabel.width;
        }

        /// <summary>
        /// Removes the finished message, then either waits mInterval before showing the next one or
        /// hides the panel when the queue is empty.
        /// </summary>
        private void MovingNext()
        {
            mMoving = false;
            mTextCacheList.RemoveAt(0);

            if (mTextCacheList.Count > 0)
            {
                Singleton<TimerManager>.Instance.CreateTimer(DelayMoving, mInterval, 0);
            }
            else
            {
                Hide();
            }
        }

        /// <summary>
        /// The count check lets a timer that fires after HideMoving has cleared the queue do
        /// nothing.
        /// </summary>
        private void DelayMoving(int deltaSeconds)
        {
            if (mTextCacheList.Count > 0)
            {
                SetMsg(mTextCacheList[0]);
                SetMovingInfo();
            }
        }

        /// <summary>
        /// Killing the timer stops a pending DelayMoving from restarting scrolling after the queue
        /// was cleared.
        /// </summary>
        private void HideMoving()
        {
            Hide();
            mMoving = false;
            mTextCacheList.Clear();
            Singleton<TimerManager>.Instance.KillTimer(DelayMoving);
        }

        /// <summary>
        /// Show is called even when the text was only queued, so the panel is guaranteed to be
        /// visible while messages are waiting.
        /// </summary>
        public void StartMoving(string text)
        {
            if (false == Cache(text))
            {
                SetMsg(text);
                SetMovingInfo();
            }

            Show();
        }

        /// <summary>
        /// ResizeFreely lets the label grow to the full text width, and the text has its line
        /// breaks removed by RemoveEnterLine.
        /// </summary>
        private void SetMsg(string msg)
        {
            MsgLabel.overflowMethod = UILabel.Overflow.ResizeFreely;
            MsgLabel.text = Global.RemoveEnterLine(msg);
        }
    }
}
