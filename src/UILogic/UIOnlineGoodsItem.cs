/*
 * Displays one timed online reward slot with its icon, name, count, remaining time and a cooldown
 * overlay. FillData sets the slot's index and total wait time, starting with a full overlay and
 * red time text. UpdateItem takes the index of the slot currently counting down. The matching slot
 * shows its remaining time, and earlier slots are shown as finished. SetAwardState marks a slot as
 * claimable with zero time in green and an empty overlay.
 */
using Common;
using Data;
using UnityEngine;

namespace UILogic
{
    public class UIOnlineGoodsItem : UIItemBase
    {
        public UISprite IconGroundSprite;
        public UISprite IconSprite;
        public UISprite CDSprite;
        public UILabel CountLabel;
        public UILabel NameLabel;
        public UILabel TimeLabel;
        public UISprite ArrowSprite;

        private int mIndex;
        /// <summary>
        /// Total wait for this slot, used as the base for the overlay fill in UpdateItem.
        /// </summary>
        private int mSumTime;

        public int Index { get { return mIndex; } }

        public override void CheckWidgets()
        {
        }

        public override void Init() { }

        public override void BindingEvent() 
        {
        }

        public override void Reset() { }

        public void FillData(int index, int sumTime, RewardGoodsInfo info)
        {
            mIndex = index;
            mSumTime = sumTime;
            IconSprite.atlas = AllAtlas.Instance.GetAtlas(info.Icon);
            IconSprite.spriteName = info.Icon;
            // Starts fully covered, meaning none of the wait has passed yet.
            CDSprite.fillAmount = 1.0f;

            NameLabel.text = info.Name;
            CountLabel.text = "x" + info.Count;

            IconGroundSprite.atlas = AllAtlas.Instance.GetAtlas(info.IconBG);
            IconGroundSprite.spriteName = info.IconBG;

            TimeLabel.text = Global.ToFormatTime(sumTime);
            SetTimeColor(Color.red);
        }

        public void SetAwardState()
        {
            TimeLabel.text = Global.ToFormatTime(0);
            SetTimeColor(Color.green);
            CDSprite.fillAmount = 0.0f;
        }

        private void SetTimeColor(Color col)
        {
            TimeLabel.color = col;
        }

        public void HideTime()
        {
            TimeLabel.gameObject.SetActive(false);
        }

        public void HideArrow()
        {
            ArrowSprite.gameObject.SetActive(false);
        }

        public void UpdateItem(int index, int surplusTime)
        {
            if (mIndex == index)
            {
                TimeLabel.text = Global.ToFormatTime(surplusTime);
                // The overlay fill is one minus the value SurplusTimeToPercent gives for the
                // remaining and total time, so the cover shrinks as the countdown runs.
                CDSprite.fillAmount = 1.0f - Global.SurplusTimeToPercent(surplusTime, mSumTime);
            }
            else if (mIndex < index)
            {
                TimeLabel.gameObject.SetActive(false);
                CDSprite.fillAmount = 0.0f;
            }
        }
    }
}
