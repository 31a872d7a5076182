/*
 * Lets the player pick a count from 1 up to a limit with '-' and '+' buttons and a slider, and
 * reports each change to a callback. Init stores the callback and sets both the top limit and the
 * usable maximum. ModifyCanSummitCount can change the usable maximum later, and SetStartValue
 * positions the slider and reports the first count. The slider moves in steps of 1/max, and
 * mIsClickChangeButton tells CountChanged whether the count came from a button or must be derived
 * from the slider.
 */
using UnityEngine;

namespace UILogic
{
    /// <summary>
    /// 选择计数器
    /// </summary>
    public class SliderGO : MonoBehaviour
    {
        public delegate void CountChangedDel(int askCount);
        private CountChangedDel mCountChangedDel;                               //选择器改变委托

        public UIButton mSubButton;                                             //'-'按钮
        public UIButton mAddButton;                                             //'+'按钮
        public UISlider mSlider;                                               //颜色滑块
        public UIButton mThumbButton;                                          //'滑块'按钮

        /// <summary>
        /// The getter reports only the slider's enabled state, while the setter switches all four
        /// controls together.
        /// </summary>
        public bool AllEnabled
        {
            get
            {
                return mSlider.enabled;
            }
            set
            {
                mSubButton.isEnabled = value;
                mAddButton.isEnabled = value;
                mSlider.enabled = value;
                mThumbButton.isEnabled = value;
            }
        }

        private int mTopLimitCount;                                             //可选择的最大数量
        private int mCanSummitCount;                                            //可使用的最大数量
        private int mAskCount;                                                  //当前选择数量
        private float mSliderPercentValue;                                      //滑块每次移动的百分比
        private bool mIsClickChangeButton;                                      //是点击改变(true)，还是拖动改变(false)

        // Use this for initialization
        void Start()
        {
            CheckWidgets();
            BindingEvent();
        }

        private void CheckWidgets()
        {
        }

        private void BindingEvent()
        {
            UIEventListenerEx.Get(mSubButton.gameObject).onClick = OnClickSub;
            UIEventListenerEx.Get(mAddButton.gameObject).onClick = OnClickAdd;
            EventDelegate.Add(mSlider.onChange, SetSliderCount);
        }

        private void OnClickSub(GameObject go)
        {
            // Nothing changes when nothing can be submitted or the count is already at its minimum
            // of 1.
            if (mCanSummitCount == 0 || mAskCount <= 1)
            {
                return;
            }

            // Set so that CountChanged keeps the count just set instead of recomputing it from the
            // slider position.
            mIsClickChangeButton = true;
            mAskCount--;

            float updateValue = mSlider.value - mSliderPercentValue;
            if (updateValue < 0)
            {
                mSlider.value = 0;
            }
            else
            {
                mSlider.value = updateValue;
            }
        }

        private void OnClickAdd(GameObject go)
        {
            // The count can rise only up to the smaller of the top limit and the usable maximum.
            if (mCanSummitCount == 0 || mAskCount >= mTopLimitCount || mAskCount >= mCanSummitCount)
            {
                return;
            }

            mIsClickChangeButton = true;
            mAskCount++;

            float oldValue = mSlider.value;
            float newValue = oldValue + mSliderPercentValue;
            // Moves one step up and never past 1.
            if (newValue > 1)
            {
                mSlider.value = 1;
            }
            else
            {
                mSlider.value = newValue;
            }
        }

        private void SetSliderCount()
        {
            // With zero or one selectable unit, slider changes are ignored and no callback fires.
            if (mCanSummitCount == 1  || mCanSummitCount == 0)
            {
                return;
            }
            CountChanged();
        }

        private void CountChanged()
        {
            // The flag is used once: the next change after a button press keeps mAskCount, and
            // later changes read the slider again.
            if (mIsClickChangeButton)
            {
                mIsClickChangeButton = false;
            }
            else
            {
                // A drag below one step is pulled back to one step, so the count cannot fall under
                // 1.
                if (mSlider.value < mSliderPercentValue)
                {
                    mSlider.value = mSliderPercentValue;
                }
                else if (mSlider.value > 1)
                {
                    mSlider.value = 1;
                }
                // With max 4, a slider value of 0.6 gives 2.4, which rounds to 2. Convert.ToInt32
                // rounds halves to even, so 0.625 (2.5) also gives 2.
                mAskCount = System.Convert.ToInt32(mSlider.value * mCanSummitCount);
            }

            if (mAskCount > mCanSummitCount)
            {
                mAskCount = mCanSummitCount;
            }
            // Invokes the callback directly, so Init must have run before any count change.
            mCountChangedDel(mAskCount);
        }


        public void Init(CountChangedDel del, int topLimitCount)
        {
            mCountChangedDel = del;
            mTopLimitCount = topLimitCount;
            // The usable maximum starts equal to the top limit until ModifyCanSummitCount changes
            // it.
            mCanSummitCount = topLimitCount;
        }

        public void ModifyCanSummitCount(int canSummitCount)
        {
            mCanSummitCount = canSummitCount;
            // Resets the slider to one step, which is a count of 1, after changing the maximum.
            mSliderPercentValue = 1f / mCanSummitCount;
            mSlider.value = mSliderPercentValue;
        }

        public void SetStartValue(int startCount)
        {
            if (mCanSummitCount > 1)
            {
                mSliderPercentValue = 1f / mCanSummitCount;
            }

            // Clamps the start count to at least 1 and then to the usable maximum, so max 4 with a
            // start of 6 gives 4 and a slider value of 1.
            if (startCount < 1)
            {
                startCount = 1;
            }

            if (startCount > mCanSummitCount)
            {
                startCount = mCanSummitCount;
            }

            if (mCanSummitCount <= 1)
            {
                // With one or no usable unit the slider is simply shown full.
                mSlider.value = 1;
            }
            else
            {
                mSlider.value = startCount * mSliderPercentValue;
            }

            mAskCount = startCount;
            // Reports the start count. If the click flag is clear, CountChanged re-derives the
            // count from the slider value just set, so 3 × 0.25 × 4 gives 3 again.
            CountChanged();
        }
    }
}
