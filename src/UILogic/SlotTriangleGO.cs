/*
 * Runs a slot-style chase light over two matching columns of triangle sprites. BeginScroll stores
 * a finish callback and starts a Scroll timer that schedules itself again on each tick. Each tick
 * turns every sprite gray and lights one left/right pair. The next timer is created with a value
 * read from a curve that is 0.4 at both ends and 0.04 in the middle. When the total time computed
 * in Start has passed, or StopScroll is called, Reset leaves the middle pair lit and the callback
 * fires once.
 */
using Common;
using Config;
using UnityEngine;


namespace UILogic
{
    public class SlotTriangleGO : MonoBehaviour
    {
        // 一共关联几个Triangle, Sprite.
        private const int cTriangleCount = 5;

        /// <summary>
        /// Both arrays are indexed 0 to 4 in step, so each needs at least cTriangleCount sprites;
        /// index 2 is the pair left lit when scrolling ends.
        /// </summary>
        public UISprite[] LeftTriangleSpriteArray;
        public UISprite[] RightTriangleSpriteArray;

        private string mGrayTriangleIcon = "TriangleGray";
        private string mNormalTriangleIcon = "TriangleNormal";

        private int mIndex;
        private float mStartScrollTime = 0f;
        private float mSumScrollTime; // 结束滚动时的秒数是指正常情况下的秒数，但是玩家有权利随时终止该曲线.
        private AnimationCurve mOffsetCurve;

        private UserVoidDelegate mSlotOverCallback;

        //--------------------------------------------------------------------------
        private void Start()
        {
            foreach (var sprite in LeftTriangleSpriteArray)
            {
            }

            foreach (var sprite in RightTriangleSpriteArray)
            {
            }

            SlotFormulaInfo info = ConfigManager.Instance.SlotFormulaConfig.GetInfo();
            // Total run time is the scroll time plus twice the begin pitch time, e.g. 3 + 2 × 0.5
            // = 4. BeginScroll builds its curve from this value, so Start has to run first.
            mSumScrollTime = (float)(info.SlotScrollTime + info.SlotBeginScrollPitchTime * 2);
        }

        //--------------------------------------------------------------------------
        private void Reset()
        {
            TimerManager.Instance.KillTimer(Scroll);

            ResetAllIsGray();
            LeftTriangleSpriteArray[2].spriteName = mNormalTriangleIcon;
            RightTriangleSpriteArray[2].spriteName = mNormalTriangleIcon;
        }

        //--------------------------------------------------------------------------
        private void ResetAllIsGray()
        {
            foreach (var sprite in LeftTriangleSpriteArray)
            {
                sprite.spriteName = mGrayTriangleIcon;
            }

            foreach (var sprite in RightTriangleSpriteArray)
            {
                sprite.spriteName = mGrayTriangleIcon;
            }
        }

        //-------------------------------------------------------------------------
        private void Scroll(int deltaSeconds)
        {
            ResetAllIsGray();

            // mIndex wraps after the fifth pair, so ticks light pairs 0, 1, 2, 3, 4, 0 and so on
            // in order.
            if (mIndex >= cTriangleCount)
            {
                mIndex = 0;
            }
            LeftTriangleSpriteArray[mIndex].spriteName = mNormalTriangleIcon;
            RightTriangleSpriteArray[mIndex].spriteName = mNormalTriangleIcon;

            ++mIndex;


            // Elapsed time is measured from the RealTime stamp taken in BeginScroll; the timer's
            // own deltaSeconds argument is not used.
            float sumCurveOffsetTime = RealTime.time - mStartScrollTime;
            if (sumCurveOffsetTime >= mSumScrollTime)
            {
                Reset();
                NotifyScrollOver();
            }
            else
            {
                // With mSumScrollTime 4 the keys sit at 0, 1, 2 and 4 with values 0.4, 0.04, 0.04
                // and 0.4. The value handed to the next timer drops from 0.4 to 0.04 over the
                // first quarter, holds through the second, and climbs back to 0.4 by the end.
                float curveOffsetTime = mOffsetCurve.Evaluate(sumCurveOffsetTime);
                TimerManager.Instance.CreateTimer(Scroll, curveOffsetTime, curveOffsetTime);
            }
        }

        //-------------------------------------------------------------------------
        private void NotifyScrollOver()
        {
            // The callback is cleared after it is called so a second stop cannot fire it again; a
            // null callback is skipped here.
            if (mSlotOverCallback != null)
            {
                mSlotOverCallback();
            }
            mSlotOverCallback = null;
        }

        //-------------------------------------------------------------------------
        public void BeginScroll(UserVoidDelegate slotOverCallback)
        {
            mSlotOverCallback = slotOverCallback;

            mIndex = 0;
            mStartScrollTime = RealTime.time;

            // 第一个秒数0.4是要和FireCoordinate.cs里面观察到的滚动速度是一样的
            mOffsetCurve = new AnimationCurve(new[] { new Keyframe(0, 0.4f), new Keyframe(mSumScrollTime / 4, 0.04f), new Keyframe(mSumScrollTime / 2, 0.04f), new Keyframe(mSumScrollTime, 0.4f) });
            TimerManager.Instance.CreateTimer(Scroll, 0, 0.4f);
        }

        //-------------------------------------------------------------------------
        public void StopScroll()
        {
            Reset();
            NotifyScrollOver();
        }
    }
}
