/*
 * Animates a UISlider, and an optional percent label, toward a target given from 0 to 100.
 * SetProgress sets the target. Update then eases mCurProgress toward it with Lerp, whose weight
 * grows with elapsed time, and stops once within 0.0001.
 */
using UnityEngine;
using System.Collections;
using UILogic;

namespace Common
{
    public class ProgressBar : MonoBehaviour
    {
        public UISlider Slider;
        public UILabel ProgressLabel = null;

        private const uint cTotalProgress = 100;
        private bool mNeedUpdate = false;
        private float mSumUpdateDeltaTime = 0;
        private float mCurProgress = 0f;
        private float mTargetProgress = 0f;

        void Start()
        {
        }

        void Update()
        {
            if (mNeedUpdate)
            {
                mSumUpdateDeltaTime += Time.deltaTime;
                // Lerp clamps its weight at 1, so the bar reaches the target within about one
                // second of SetProgress. Earlier frames each cover a growing fraction of the
                // remaining gap.
                mCurProgress = UILogic.Global.SaveNBitDecimal( Mathf.Lerp(mCurProgress, mTargetProgress, mSumUpdateDeltaTime) , 2);
                Slider.value = mCurProgress;
                if (ProgressLabel != null)
                {
                    ProgressLabel.text = string.Format("{0}%", mCurProgress*100);
                }
                if (Mathf.Abs(mCurProgress - mTargetProgress) <= 0.0001f)//完成
                {
                    mNeedUpdate = false;
                    mSumUpdateDeltaTime = 0;
                }
            }
        }

        /// <summary>
        /// As an iterator, its body runs only when enumerated, for example through StartCoroutine;
        /// calling it alone sets nothing. Example: 50 gives 0.5, and values above 100 clamp to 1.
        /// </summary>
        public IEnumerator SetProgress(uint targetProgress)
        {
            mNeedUpdate = true;
            mSumUpdateDeltaTime = 0;
            mTargetProgress = ((float)targetProgress / cTotalProgress);
            if (mTargetProgress > 1)
            {
                mTargetProgress = 1;
            }
            yield return null;
        }

        /// <summary>
        /// Stops the animation and zeroes the slider at once. The label text is left as it was.
        /// </summary>
        public void Reset()
        {
            mNeedUpdate = false;
            mSumUpdateDeltaTime = 0f;
            mCurProgress = 0f;
            mTargetProgress = 0;
            Slider.value = 0;
        }
    };
};
